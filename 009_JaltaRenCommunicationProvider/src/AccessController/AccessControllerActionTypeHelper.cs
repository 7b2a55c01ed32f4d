/*
 * Converts the shared action-type enum to and from two-character codes, with WriteCard as "00" and
 * ReadCard as "01". The static constructor builds the forward table and then inverts it, so both
 * lookups throw KeyNotFoundException for an unmapped key.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.AccessController
{
	public class AccessControllerActionTypeHelper
	{
		static private readonly Dictionary<TypeActionEnum, string> _genericMapping;
		static private readonly Dictionary<string, TypeActionEnum> _specificMapping;

		static AccessControllerActionTypeHelper()
		{
			_genericMapping = new Dictionary<TypeActionEnum, string>();

			_genericMapping.Add(TypeActionEnum.WriteCard, "00");
			_genericMapping.Add(TypeActionEnum.ReadCard, "01");

			_specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
		}

		static public string GetSpecificType(TypeActionEnum type)
		{
			return _genericMapping[type];
		}

		static public TypeActionEnum GetGenericType(string type)
		{
			return _specificMapping[type];
		}
	}
}
