/*
 * Converts energy printer types (None, Pulse, Serial) one way to the printpoint library's
 * EPrintPointEnergyPrinter.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class PrintPointEnergyPrinterTypeHelper
    {
        /// <summary>
        /// Created by its initializer before the static constructor body runs, so the constructor
        /// can fill it directly.
        /// </summary>
        private static readonly Dictionary<EnergyPrinterTypeEnum, EPrintPointEnergyPrinter> _genericMapping = new Dictionary<EnergyPrinterTypeEnum, EPrintPointEnergyPrinter>();

        static PrintPointEnergyPrinterTypeHelper()
        {
            _genericMapping.Add(EnergyPrinterTypeEnum.None, EPrintPointEnergyPrinter.NONE);
            _genericMapping.Add(EnergyPrinterTypeEnum.Pulse, EPrintPointEnergyPrinter.PULSE);
            _genericMapping.Add(EnergyPrinterTypeEnum.Serial, EPrintPointEnergyPrinter.SERIAL);
        }

        public static EPrintPointEnergyPrinter GetSpecificType(EnergyPrinterTypeEnum type)
        {
            // Throws KeyNotFoundException for any value other than the three added.
            return _genericMapping[type];
        }
    }
}
