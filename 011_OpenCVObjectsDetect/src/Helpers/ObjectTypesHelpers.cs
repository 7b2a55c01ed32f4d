/*
 * Translates between ObjectTypes values and lowercase label strings through one dictionary. The
 * static constructor fills it once from every enum value. Lookups in either direction return an
 * empty string or null instead of throwing when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static OpenCVObjectsDetect.Entities.EnumTypes;

namespace OpenCVObjectsDetect.Helpers
{
    public static class ObjectTypesHelpers
    {
        static Dictionary<int, string> _objectItemTypes = new Dictionary<int, string>();

        static ObjectTypesHelpers()
        {
            foreach (var objectTypes in Enum.GetValues(typeof(ObjectTypes)))
            {
                // Keys are the enum's integer values, which are all distinct here, so Add never
                // meets a duplicate key.
                _objectItemTypes.Add((int)objectTypes, objectTypes.ToString().ToLower());
            }
        }

        public static string GetObjectItemTypesValue(ObjectTypes objectTypes)
        {
            var result = string.Empty;

            if (_objectItemTypes.ContainsKey((int)objectTypes))
            {
                result = _objectItemTypes[(int)objectTypes];
            }

            return result;
        }

        /// <summary>
        /// The reverse lookup scans the values linearly and is case-sensitive, so "Car" finds
        /// nothing while "car" finds Car. The ContainsValue guard keeps FirstOrDefault's default
        /// pair (key 0, BackGround) from being returned for an unknown string.
        /// </summary>
        public static ObjectTypes? GetObjectItemTypesKey(string value)
        {
            ObjectTypes? result = null;

            if (_objectItemTypes.ContainsValue(value))
            {
                result = (ObjectTypes?)_objectItemTypes.FirstOrDefault(x => x.Value == value).Key;
            }

            return result;
        }
    }
}
