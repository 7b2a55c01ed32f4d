/*
 * Defines shared numeric codes: window message ids built on WM_USER, a separate numbering for
 * socket commands, terminal model names and an SQL filter fragment. All are static fields without
 * readonly, so code can reassign them at runtime.
 */
using Ixveren;

namespace MonitorBrivevan
{
    public static class Constantes
    {
        public static string VersaoSistema = "1.0.00";

        /// <summary>
        /// 0x400 is the Windows WM_USER base, and each message id below is an offset from it;
        /// INICIA_POOLING, for example, is 0x400 + 100 = 1124.
        /// </summary>
        public static int WM_USER = 0x400;
        /// <summary>
        /// Static field initializers run in declaration order, so WM_USER must stay above these
        /// lines or they would be computed from 0.
        /// </summary>
        public static int INICIA_POOLING = Constantes.WM_USER + 100;
        public static int FINALIZA_POOLING = Constantes.WM_USER + 101;
        public static int FECHAR_APP = Constantes.WM_USER + 102;
        public static int TER_ONLINE = Constantes.WM_USER + 103;
        public static int TER_OFFLINE = Constantes.WM_USER + 104;
        public static int ACESSO_SERVER = Constantes.WM_USER + 105;
        public static int CHECK_LICENCA = Constantes.WM_USER + 106;
        public static int LIBERA_TERMINAL = Constantes.WM_USER + 107;
        public static int ADD_DIGITAL = Constantes.WM_USER + 108;
        public static int REMOVE_DIGITAL = Constantes.WM_USER + 109;
        public static int STATUS_ALL_TER = Constantes.WM_USER + 110;

        /// <summary>
        /// For the first eleven codes, each socket code is the matching message id minus WM_USER
        /// minus 100. The codes then run on to 21, and skt_ENVIARLISTAOFF jumps to 28.
        /// </summary>
        public static int skt_INICIA_POOLING = 0;
        public static int skt_FINALIZA_POOLING = 1;
        public static int skt_FECHAR_APP = 2;
        public static int skt_TER_ONLINE = 3;
        public static int skt_TER_OFFLINE = 4;
        public static int skt_ACESSO_SERVER = 5;
        public static int skt_CHECK_LICENCA = 6;
        public static int skt_LIBERA_TERMINAL = 7;
        public static int skt_ADD_DIGITAL = 8;
        public static int skt_REMOVE_DIGITAL = 9;
        public static int skt_STATUS_ALL_TER = 10;
        public static int skt_RECEBE_DIGITAIS = 11;
        public static int skt_ENVIA_DIGITAIS = 12;

        public static int skt_REMOVE_DIGITAL_INATIVOS = 13;
        public static int skt_CADASTRANDO_DIG = 14;
        public static int skt_FIM_CADASTRANDO_DIG = 15;
        public static int skt_REMOVE_FIR = 16;
        public static int skt_COLETA = 17;
        public static int skt_INICIA_POOLING_COLETA = 18;

        public static int skt_ATUALIZA_CONFIG = 19;
        public static int skt_MGR_BIO = 20;
        public static int skt_COLETA_RECUPERAR = 21;
        public static int skt_ENVIARLISTAOFF = 28;
        public static string ModeloVirdi = "VIRDI";
        public static string ModeloCama = "CAMA";

        /// <summary>
        /// An SQL WHERE fragment that uses T as the terminal table alias and matches only models
        /// containing the given text.
        /// </summary>
        public static string FiltroTer = "((T.MODELOTERMINAL CONTAINING ('BIOPOINT II')) )";
    }
}
