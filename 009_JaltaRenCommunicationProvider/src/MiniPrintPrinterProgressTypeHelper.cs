/*
 * Converts printer advance sizes (Small, Large, Brazilian) to the printpoint library's
 * EPrintPointAdvanceSizeType through a three-entry table filled by the static constructor. Only
 * the forward direction has a method.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class MiniPrintPrinterProgressTypeHelper
    {
        private static readonly Dictionary<PrinterProgressTypeEnum, EPrintPointAdvanceSizeType> _genericMapping = new Dictionary<PrinterProgressTypeEnum, EPrintPointAdvanceSizeType>();
        private static readonly Dictionary<EPrintPointAdvanceSizeType, PrinterProgressTypeEnum> _specificMapping = null;

        static MiniPrintPrinterProgressTypeHelper()
        {
            _genericMapping.Add(PrinterProgressTypeEnum.Small, EPrintPointAdvanceSizeType.SMALL);
            _genericMapping.Add(PrinterProgressTypeEnum.Large, EPrintPointAdvanceSizeType.LARGE);
            _genericMapping.Add(PrinterProgressTypeEnum.Brazilian, EPrintPointAdvanceSizeType.BRAZILIAN);
        }

        public static EPrintPointAdvanceSizeType GetSpecificType(PrinterProgressTypeEnum type)
        {
            // A value outside the three entries throws KeyNotFoundException, so a new
            // PrinterProgressTypeEnum member needs a matching Add in the static constructor.
            return _genericMapping[type];
        }
    }
}
