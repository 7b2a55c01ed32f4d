using System;
using System.Windows.Forms;


namespace MonitorBrivevan
{
    public static partial class Funcoes
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Looks up the main control window by its class name. If that window is not open, nothing
        /// is sent. PostMessage queues the message and returns without waiting, and any exception
        /// is swallowed.
        /// </summary>
        public static void EnviaMsgTermControl(int Msg, int wParam, int lParam)
        {
            try
            {
                IntPtr hnd_sender = Funcoes.FindWindow("TfrmPrincipalControlador", null);
                if ((int)hnd_sender > 0)
                {
                    Funcoes.PostMessage((IntPtr)hnd_sender, (uint)Msg, (IntPtr)wParam, (IntPtr)lParam);
                }
            }
            catch { }
        }

        /// <summary>
        /// The access code goes in wParam and the error code in lParam of an ACESSO_SERVER message.
        /// </summary>
        public static void InformaMonitor(int CodAcesso, int CodErro)
        {
            EnviaMsgTermControl(Constantes.ACESSO_SERVER, CodAcesso, CodErro);
        }

        

        /// <summary>
        /// Error texts are in Portuguese. Any code without a case, including RETORNO_OK, gets the
        /// generic error text.
        /// </summary>
        public static string getDescErro(int codigoErro)
        {
            switch (codigoErro)
            {
                case RetornoFuncoes.ERRO_EQUIPAMENTO_NAOLOCALIZADO:
                    return "Equipamento não localizado.";
                case RetornoFuncoes.ERRO_CONECTAR_EQUIPAMENTO:
                    return "Erro ao conectar no Equipamento.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_CONECTADO:
                    return "Equipamento já conectado.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_OCUPADO:
                    return "Equipamento ocupado.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_COMANDOINVALIDO:
                    return "Comando enviado esta inválido.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_LAYOUTNAOSUPORTADO:
                    return "Layout do equipamento não suportado pela DLL.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_VERSAOINCOMPATIVEL:
                    return "Versão do equipamento incopatível com a DLL.";
                case RetornoFuncoes.TIMEOUT:
                    return "Estou o tempo limite de espera do resposta da operação.";
                case RetornoFuncoes.ERRO:
                    return "Ocorreu um erro ao tentar realizar a operação desejada.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_NAOCONECTADO:
                    return "O equipamento não esta conectado.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_NAOLOGADO:
                    return "Não foi efetuado o logon no equipamento.";
                case RetornoFuncoes.ERRO_DATAHORA_INVALIDA:
                    return "Data e hora informada esta inválida.";
                case RetornoFuncoes.ERRO_GB_EMEXECUAO:
                    return "O Gerenciador biométrico já esta em execução.";
                case RetornoFuncoes.ERRO_DLL_NAO_INICIALIZADA:
                    return "A DLL não foi inicializada.";
                case RetornoFuncoes.ERRO_INICIALIZADA:
                    return "Erro ao inicializar a DLL.";
                case RetornoFuncoes.ERRO_INICIAR_LOG:
                    return "Erro ao inicializar o LOG.";
                case RetornoFuncoes.ERRO_EQUIPAMENTO_DUPLICADO:
                    return "ERRO!!! Existe mais de um equipamento com o mesmo número na rede.";
                case RetornoFuncoes.ERRO_GB_SEMLEITOR:
                    return "ERRO!!! Não existe leitor biométrico ativo configurado no  equipamento.";
                default:
                    return "Ocorreu um erro na operação desejada.";
            }
        }

#if !MONITOR_PROVEU
        /// <summary>
        /// The connection is returned even when Open fails, so callers must check its State. On
        /// failure every pool is cleared, so the next attempt opens a fresh connection instead of
        /// reusing a pooled one.
        /// </summary>
        public static FirebirdSql.Data.FirebirdClient.FbConnection NewFBConnection(string stringConnection, FrmMainBrivevan frm)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(frm.vConfigBanco.StringConnection);
            try
            {
                con.Open();
            }
            catch (Exception e)
            {
                frm.AddLog("Erro ao abrir conexão: " + e.Message);
                FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
            }
            return con;
        }
#endif
    }
}
