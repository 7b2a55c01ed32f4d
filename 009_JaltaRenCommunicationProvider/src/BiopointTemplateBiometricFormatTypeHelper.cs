using System;
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Maps each fingerprint template format to a two-digit device code and back; both directions
    /// are built once, in the static constructor.
    /// </summary>
    public class BiopointTemplateBiometricFormatTypeHelper
    {
        static readonly Dictionary<TemplateBiometricFormatTypeEnum, String> _genericMapping;
        static readonly Dictionary<String, TemplateBiometricFormatTypeEnum> _specificMapping;

        /// <summary>
        /// Codes must stay unique: ToDictionary throws on a duplicate value, and that would fail
        /// the type initializer, so every later use of the class would throw.
        /// </summary>
        static BiopointTemplateBiometricFormatTypeHelper()
        {
            _genericMapping = new Dictionary<TemplateBiometricFormatTypeEnum, string>();
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Digital_persona_20, "00");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Digital_persona_30, "01");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_HD, "02");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_ISO_HD, "03");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver02, "04");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver09_09, "05");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver09_09_HD, "06");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver10, "07");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver10_HD, "08");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver10_ISO_HD, "09");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver10_ISO_Old, "10");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Morpho_Template_Ver8, "11");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.Startek_Finger, "12");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.DigitalPersona_US_4000b, "13");
            _genericMapping.Add(TemplateBiometricFormatTypeEnum.IcamPX, "14");
           
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(TemplateBiometricFormatTypeEnum type)
        {
            // Throws KeyNotFoundException for a format not listed above, and ArgumentNullException
            // is not possible since the key is an enum.
            return _genericMapping[type];
        }

        public static TemplateBiometricFormatTypeEnum GetGenericType(String type)
        {
            // The lookup is exact and case-sensitive, so "1" does not match "01"; an unknown code
            // throws KeyNotFoundException and a null code throws ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
