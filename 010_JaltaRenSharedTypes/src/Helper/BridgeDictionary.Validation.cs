/*
 * Converts between enum members and the integer codes used by a given protocol, in both
 * directions, through the per-protocol mapping returned by LoadMappingTypeProtocolValue.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Linq;


namespace JaltaRen.SharedTypes.Helper
{
    public partial class BridgeDictionary
    {

        #region <Validation>

        public static T GetEnumFromValue<T>(ProtocolTypeEnum equipmentModel, Int32 value)
        {
            // Reverse lookup scans the mapping's entries; if several keys share the value, the
            // first in enumeration order wins.
            return LoadMappingTypeProtocolValue<T>(equipmentModel).Where(x => x.Value == value).FirstOrDefault().Key;
        }

        public static Int32 GetValueFromEnum<T>(ProtocolTypeEnum equipmentModel, T key)
        {
            return LoadMappingTypeProtocolValue<T>(equipmentModel)[key];
        }

        #endregion

    }
}
