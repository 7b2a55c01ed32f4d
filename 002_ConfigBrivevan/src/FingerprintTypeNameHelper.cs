using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace ConfigBrivevan
{
    /// <summary>
    /// Maps each finger a terminal reports to its Portuguese label.
    /// </summary>
    public class FingerprintTypeNameHelper
    {
        private static readonly Dictionary<FingerprintTypeEnum, string> _genericMapping = new Dictionary<FingerprintTypeEnum, string>()
        {
            { FingerprintTypeEnum.RightThumb, "Polegar direito" },
            { FingerprintTypeEnum.RightIndex, "Indicador direito" },
            { FingerprintTypeEnum.RightMiddle, "Médio direito" },
            { FingerprintTypeEnum.RightRing, "Anelar direito" },
            { FingerprintTypeEnum.RightPinky, "Mínimo direito" },
            { FingerprintTypeEnum.LeftThumb, "Polegar esquerdo" },
            { FingerprintTypeEnum.LeftIndex, "Indicador esquerdo" },
            { FingerprintTypeEnum.LeftMiddle, "Médio esquerdo" },
            { FingerprintTypeEnum.LeftRing, "Anelar esquerdo" },
            { FingerprintTypeEnum.LeftPinky, "Mínimo esquerdo" },
            { FingerprintTypeEnum.SecondaryRightIndex, "Indicador direito secundário" },
            { FingerprintTypeEnum.SecondaryLeftIndex, "Indicador esquerdo secundário" },
            { FingerprintTypeEnum.Unknown, "Desconhecido" },
        };

        /// <summary>
        /// Throws KeyNotFoundException for a finger with no entry above.
        /// </summary>
        public static string GetSpecificType(FingerprintTypeEnum type)
            => _genericMapping[type];
    }
}
