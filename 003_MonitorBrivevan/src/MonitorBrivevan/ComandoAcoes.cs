/*
 * Groups integer codes for access actions, biometric requirement, input peripheral, operation
 * direction and turnstile status, and maps an access direction to a one-letter code. The groups
 * reuse the same small values, so a 0 or 1 only has meaning together with the group it came from.
 */
using MonitorBrivevan;
using JaltaRen.SharedTypes.Enums;

namespace MonitorBrivevan
{
internal static class ComandoAcoes
    {
        public const int ACESSO_ACAO_BLOQUEAR = 0x00000000;
        public const int ACESSO_ACAO_LIBERARENTRADA = 0x00000001;
        public const int ACESSO_ACAO_LIBERARSAIDA     = 0x00000002;
        /// <summary>
        /// The value 3 is ENTRADA (1) combined bitwise with SAIDA (2), since 1 | 2 = 3.
        /// </summary>
        public const int ACESSO_ACAO_LIBERARENTRADASAIDA = 0x00000003;

        public const int ACESSO_BIOMETRIA_NAOEXIGE = 0x00000000;
        public const int ACESSO_BIOMETRIA_EXIGE = 0x00000001;

        public const int ACESSO_PERIFERICO_LEITOR1 = 0x00000001;
        public const int ACESSO_PERIFERICO_TECLADO = 0x00000002;
        public const int ACESSO_PERIFERICO_BIOMETRIA = 0x00000003;
        public const int ACESSO_PERIFERICO_LEITOR1BIOMETRIA = 0x00000004;
        public const int ACESSO_PERIFERICO_TECLADOBIOMETRIA = 0x00000005;
        public const int ACESSO_PERIFERICO_LEITOR2_COFRE = 0x00000006;
        public const int ACESSO_PERIFERICO_LEITOR2_COFREBIOMETRIA = 0x00000007;

        public const int ACESSO_OPERACAO_AUTOMATICO = 0x00000000;
        public const int ACESSO_OPERACAO_ENTRADA = 0x00000001;
        public const int ACESSO_OPERACAO_SAIDA = 0x00000002;

        /// <summary>
        /// Status 0 is the biometric validation failure, not a success value; a turnstile that did
        /// not turn reports 3.
        /// </summary>
        public const int ACESSO_STATUS_FALHAVALBIOMETRICA = 0x00000000;
        public const int ACESSO_STATUS_GIROUENTRADA = 0x00000001;
        public const int ACESSO_STATUS_GIROUSAIDA = 0x00000002;
        public const int ACESSO_STATUS_NAOGIROU = 0x00000003;
        public const int ACESSO_STATUS_DESISTENCIACESSO = 0x00000004;

        public static string RetornaOperacao(AccessDirectionType aOperacao)
        {
            // Any direction other than the three cases below keeps this default, the same letter
            // that Entry gets.
            string operacao = "E";

            switch (aOperacao)
            {
                case AccessDirectionType.BiDirectional:
                    operacao = "I";
                    break;
                case AccessDirectionType.Entry:
                    operacao = "E";
                    break;
                case AccessDirectionType.Exit:
                    operacao = "S";
                    break;
            }

            return operacao;
        }
    }

}
