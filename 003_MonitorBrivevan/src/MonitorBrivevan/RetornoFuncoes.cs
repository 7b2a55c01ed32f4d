/*
 * Declares a callback type for the status of a numbered device, and the integer return codes that
 * device operations report. Groups sit in hex ranges: 0x01-0x04 general, 0x10-0x30 listing, adding
 * and connecting devices, 0x40 date, 0x64-0x67 updates, 0x80-0x87 GB codes and 0x90-0x93
 * collection results.
 */
namespace MonitorBrivevan
{
    /// <summary>
    /// Receives a status flag and the device number as a string.
    /// </summary>
    internal delegate void AtualizaListaDelegate(bool status, string numeroEquipamento);

    internal static class RetornoFuncoes
    {
        /// <summary>
        /// Only RETORNO_OK is 0. A plain nonzero check therefore cannot tell
        /// RET_COLETA_NENHUMREGISTRO apart from a failure.
        /// </summary>
        public const int RETORNO_OK = 0x00000000;
        public const int ERRO_DLL_NAO_INICIALIZADA = 0x00000001;
        public const int ERRO = 0x00000002;
        public const int TIMEOUT = 0x00000003;
        public const int ERRO_INICIALIZADA = 0x00000004;
        public const int ERRO_LISTAR_EQUIPAMENTOS = 0x00000010;
        public const int ERRO_INICIAR_LOG = 0x00000012;
        public const int ERRO_NS_INVALIDO = 0x00000013;
        public const int ERRO_IP_INVALIDO = 0x00000014;
        public const int ERRO_ADICIONAR_EQUIPAMENTO = 0x00000015;
        public const int ERRO_EQUIPAMENTO_EXISTENTE = 0x00000016;
        public const int ERRO_REMOVER_EQUIPAMENTO = 0x00000017;
        public const int ERRO_EQUIPAMENTO_NAOLOCALIZADO = 0x00000018;
        /// <summary>
        /// Listed out of numeric order: 0x30 sits between 0x18 and 0x19.
        /// </summary>
        public const int ERRO_EQUIPAMENTO_DUPLICADO = 0x00000030;
        public const int ERRO_CONECTAR_EQUIPAMENTO = 0x00000019;
        public const int ERRO_EQUIPAMENTO_CONECTADO = 0x00000020;
        public const int ERRO_EQUIPAMENTO_COMANDOINVALIDO = 0x00000021;
        public const int ERRO_EQUIPAMENTO_OCUPADO = 0x00000022;
        public const int ERRO_EQUIPAMENTO_NAOLOGADO = 0x00000023;
        public const int ERRO_EQUIPAMENTO_NAOCONECTADO = 0x00000024;
        public const int ERRO_EQUIPAMENTO_LAYOUTNAOSUPORTADO = 0x00000025;
        public const int ERRO_EQUIPAMENTO_VERSAOINCOMPATIVEL = 0x00000026;
        public const int ERRO_DATAHORA_INVALIDA = 0x00000040;
        public const int ERRO_USR_ARQUIVODIRINEXISTENTE = 0x00000064;
        public const int ERRO_ARQUIVOINVALIDO = 0x00000065;
        public const int ERRO_ATUALIZACAO_EQUIPAMENTO = 0x00000066;
        public const int SEM_ATUALIZACAO_EQUIPAMENTO = 0x00000067;
        public const int ERRO_GB_EMEXECUAO = 0x00000080;
        public const int ERRO_GB_SEMLEITOR = 0x00000085;
        public const int ERRO_MODO_GB_NAO_ATIVADO = 0x00000087;
        /// <summary>
        /// Collection results: no records, an invalid start or end of the period, and a file error.
        /// </summary>
        public const int RET_COLETA_NENHUMREGISTRO = 0x00000090;
        public const int RET_COLETA_PERIODO_INICIO_INVALIDO = 0x00000091;
        public const int RET_COLETA_PERIODO_FINAL_INVALIDO = 0x00000092;
        public const int RET_COLETA_ERROARQUIVO = 0x00000093;
    }
}
