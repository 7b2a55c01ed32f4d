using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Maps each actuation type to its Portuguese label and back, for the screens of the test tool
    /// and the monitor (configuration combo and status box).
    /// </summary>
    public class ActuationTypeNameHelper
    {
        /// <summary>
        /// Labels must stay unique, or the reverse map throws when the type initializes.
        /// </summary>
        private static readonly Dictionary<ActuationTypeEnum, string> _genericMapping = new Dictionary<ActuationTypeEnum, string>()
        {
            { ActuationTypeEnum.AcionamentoContinuo, "Acionamento contínuo" },
            { ActuationTypeEnum.AcionamentoPulso, "Acionamento pulso" },
            { ActuationTypeEnum.AcionamentoComFimDeCursoPassagemReversa, "Acionamento com fim de curso - passagem reversa" },
            { ActuationTypeEnum.AcionamentoComFimDeCursoPassagemIndevida, "Acionamento com fim de curso - passagem indevida" },
            { ActuationTypeEnum.AcionamentoComSensoresConvergentes, "Acionamento com sensores convergentes" },
            { ActuationTypeEnum.AcionamentoComSensoresConvergentesIntercalados, "Acionamento com sensores convergentes intercalados" },
            { ActuationTypeEnum.SemDefinicao, "Sem definição" },
            { ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaXOR, "Acionamento com sensores dupla entrada - reversa XOR" },
            { ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaNegado, "Acionamento com sensores dupla entrada - reversa negado" },
            { ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaXOR, "Acionamento com sensores dupla entrada - indevida XOR" },
            { ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaNegado, "Acionamento com sensores dupla entrada - indevida negado" },
            { ActuationTypeEnum.AcionamentoPulsoContinuo, "Acionamento pulso contínuo" },
            { ActuationTypeEnum.AcionamentoComSensoresConvergentesInvResetaContagem, "Acionamento com sensores convergentes invertidos - reseta contagem" },
            { ActuationTypeEnum.AcionamentoComSensoresDeIntercalamentoComResetDeContagem, "Acionamento com sensores de intercalamento - reseta contagem" },
        };

        private static readonly Dictionary<string, ActuationTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        /// <summary>
        /// Throws KeyNotFoundException for a type with no entry above.
        /// </summary>
        public static string GetSpecificType(ActuationTypeEnum type)
            => _genericMapping[type];

        /// <summary>
        /// Needs the exact label text; unknown text throws KeyNotFoundException.
        /// </summary>
        public static ActuationTypeEnum GetGenericType(string type)
            => _specificMapping[type];
    }

    /// <summary>
    /// Maps each card checker state a terminal reports to its Portuguese label.
    /// </summary>
    public class CheckerTypeNameHelper
    {
        private static readonly Dictionary<CheckerTypeEnum, string> _genericMapping = new Dictionary<CheckerTypeEnum, string>()
        {
            { CheckerTypeEnum.SemVerificador, "Sem verificador" },
            { CheckerTypeEnum.VerificadorModulo11, "Verificador módulo 11" },
            { CheckerTypeEnum.VerificadorModulo10, "Verificador módulo 10" },
        };

        /// <summary>
        /// Throws KeyNotFoundException for a state with no entry above.
        /// </summary>
        public static string GetSpecificType(CheckerTypeEnum type)
            => _genericMapping[type];
    }
}
