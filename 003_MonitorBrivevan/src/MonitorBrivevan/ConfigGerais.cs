/*
 * Holds general settings as public fields with defaults. Nothing here loads or checks them, so
 * they keep these values until other code assigns them.
 */
using System;

namespace MonitorBrivevan
{
    public class ConfigGerais
    {
        public string linha1;
        public string linha2;
        public string msginadimplencia = "";

        /// <summary>
        /// Each default is exactly 16 characters, spaces included, one per line.
        /// </summary>
        public string msgNaoGrataL1 = "    ACESSO      ";
        public string msgNaoGrataL2 = "   BLOQUEADO    ";
        public DateTime dtinicio;
        public DateTime dtfim;
        public int alertadiasvencimento;
        public string msgalertavencimento;
        public string alertar_data_completa;
        public int dias_exame;
        public bool iControl = false;
        public bool iClube = false;
        public bool iFitness = false;
        public string produto = "";

        /// <summary>
        /// Yes/no options are kept as "S"/"N" strings, not as bool.
        /// </summary>
        public string exibe_monitor_antes_giro = "N";
        public string sincronizarelogioterminal = "S";
        public string verifica_coleta_mega = "S";
        public string crachamestre;
        public string numserie = "";
        public string licenca = "";
        /// <summary>
        /// Port and IP are strings; the IP starts empty.
        /// </summary>
        public string portacontrolador = "8837";
        public string ipcontrolador = "";
        public bool pooling_automatico;
        public int tempoaguardoterminal = 10;
        public string ping_antes_com = "N";
        public string hab_mensagem_geral = "N";
        public int verifyimagequality = 5;
        public bool ProcessaGymPass = false;
        public string GYMPASS_GYM_NUMBER = "";
        public string GYMPASS_BEARER_TOKEN = "";
        public bool ProcessaTotalPass = false;
        public string Chave_api = "";
        public string Nserie = "";
    }
}
