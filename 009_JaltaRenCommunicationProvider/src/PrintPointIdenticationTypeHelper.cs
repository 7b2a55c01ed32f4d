/*
 * Converts identification types to the printpoint library's EPrintPointAccessType: OnlyPresence
 * becomes NORMAL and ToShow becomes SHOW. There is no reverse mapping.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class PrintPointIdenticationTypeHelper
    {
        private static readonly Dictionary<IdentificationTypeEnum, EPrintPointAccessType> _genericMapping = new Dictionary<IdentificationTypeEnum, EPrintPointAccessType>();

        static PrintPointIdenticationTypeHelper()
        {
            _genericMapping.Add(IdentificationTypeEnum.OnlyPresence, EPrintPointAccessType.NORMAL);
            _genericMapping.Add(IdentificationTypeEnum.ToShow, EPrintPointAccessType.SHOW);
        }

        public static EPrintPointAccessType GetSpecificType(IdentificationTypeEnum type)
        {
            // Any other IdentificationTypeEnum value throws KeyNotFoundException.
            return _genericMapping[type];
        }

    }
}
