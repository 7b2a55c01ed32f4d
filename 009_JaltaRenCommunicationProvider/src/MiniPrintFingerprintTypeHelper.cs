/*
 * Translates between the printpoint library's fingerprint reader types and the program's
 * FingerprintTypeEnum in both directions through ten fixed pairs. GetSpecificType takes the
 * library value and returns the program value, and GetGenericType goes the other way.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MiniPrintFingerprintTypeHelper
    {
        private static readonly Dictionary<EFingerPrintType, FingerprintTypeEnum> _genericMapping = new Dictionary<EFingerPrintType, FingerprintTypeEnum>();
        /// <summary>
        /// Declared null, then replaced at the end of the static constructor once the forward table
        /// is complete.
        /// </summary>
        private static readonly Dictionary<FingerprintTypeEnum, EFingerPrintType> _specificMapping = null;

        static MiniPrintFingerprintTypeHelper()
        {
            _genericMapping.Add(EFingerPrintType.NONE, FingerprintTypeEnum.None);
            _genericMapping.Add(EFingerPrintType.K14, FingerprintTypeEnum.K14);
            _genericMapping.Add(EFingerPrintType.ZKFP2, FingerprintTypeEnum.ZKFP2);
            _genericMapping.Add(EFingerPrintType.EDITION4, FingerprintTypeEnum.Edition4);
            _genericMapping.Add(EFingerPrintType.K14CB, FingerprintTypeEnum.K14CB);
            _genericMapping.Add(EFingerPrintType.K30, FingerprintTypeEnum.K30);
            _genericMapping.Add(EFingerPrintType.ZKFP2_CB, FingerprintTypeEnum.ZKFP2_CB);
            _genericMapping.Add(EFingerPrintType.LUMIDIGM, FingerprintTypeEnum.Lumidigm);
            _genericMapping.Add(EFingerPrintType.PROBOX, FingerprintTypeEnum.ProBox);
            // The library's ZMM220 pairs with the program's XM220z, so the table, not matching
            // names, defines each pairing.
            _genericMapping.Add(EFingerPrintType.ZMM220, FingerprintTypeEnum.XM220z);

            // Inverting requires every program value to appear once. A repeat would make
            // ToDictionary throw and leave the type unusable.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static FingerprintTypeEnum GetSpecificType(EFingerPrintType type)
        {
            return _genericMapping[type];
        }
        
        public static EFingerPrintType GetGenericType(FingerprintTypeEnum type)
        {
            // A FingerprintTypeEnum value not among the ten throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
