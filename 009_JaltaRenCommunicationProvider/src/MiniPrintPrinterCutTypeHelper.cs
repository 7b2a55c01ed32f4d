/*
 * Converts printer cut types to the printpoint library's cut types, Total to TOTAL and Partial to
 * PARTIAL. The table is built once when the class is first used.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class MiniPrintPrinterCutTypeHelper
    {
        private static readonly Dictionary<PrinterCutTypeEnum, EPrintPointCutType> _genericMapping = new Dictionary<PrinterCutTypeEnum, EPrintPointCutType>();

        static MiniPrintPrinterCutTypeHelper()
        {
            _genericMapping.Add(PrinterCutTypeEnum.Total, EPrintPointCutType.TOTAL);
            _genericMapping.Add(PrinterCutTypeEnum.Partial, EPrintPointCutType.PARTIAL);
        }

        public static EPrintPointCutType GetSpecificType(PrinterCutTypeEnum type)
        {
            // Values other than Total and Partial throw KeyNotFoundException.
            return _genericMapping[type];
        }
    }
}
