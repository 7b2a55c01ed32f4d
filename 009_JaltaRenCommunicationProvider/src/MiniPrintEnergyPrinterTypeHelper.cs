/*
 * Converts energy printer types (None, Pulse, Serial) one way to the printpoint library's
 * EPrintPointEnergyPrinter.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class MiniPrintEnergyPrinterTypeHelper
    {
        /// <summary>
        /// The initializer creates the dictionary before the static constructor body runs, which is
        /// why the constructor can add to it directly.
        /// </summary>
        private static readonly Dictionary<EnergyPrinterTypeEnum, EPrintPointEnergyPrinter> _genericMapping = new Dictionary<EnergyPrinterTypeEnum, EPrintPointEnergyPrinter>();

        static MiniPrintEnergyPrinterTypeHelper()
        {
            _genericMapping.Add(EnergyPrinterTypeEnum.None, EPrintPointEnergyPrinter.NONE);
            _genericMapping.Add(EnergyPrinterTypeEnum.Pulse, EPrintPointEnergyPrinter.PULSE);
            _genericMapping.Add(EnergyPrinterTypeEnum.Serial, EPrintPointEnergyPrinter.SERIAL);
        }

        public static EPrintPointEnergyPrinter GetSpecificType(EnergyPrinterTypeEnum type)
        {
            // Throws KeyNotFoundException for a value that is not among the three entries.
            return _genericMapping[type];
        }
    }
}
