/*
 * Maps each authentication type of the access-release enum to a two-digit code from "00" to "05",
 * and maps the codes back. The static constructor fills the enum-to-code dictionary once and then
 * inverts it with ToDictionary, so both directions always agree.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.Biopoint
{
	internal class BiopointAllowAnAccessWithAuthenticationTypeHelper
	{
		static private readonly Dictionary<AuthenticationTypeEnumForReleaseAnAccessWithAuthentication, string> _genericMapping;
		static private readonly Dictionary<string, AuthenticationTypeEnumForReleaseAnAccessWithAuthentication> _specificMapping;

		static BiopointAllowAnAccessWithAuthenticationTypeHelper()
		{
			_genericMapping = new Dictionary<AuthenticationTypeEnumForReleaseAnAccessWithAuthentication, string>();

			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.NotRequired, "00");
			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.Palm, "01");
			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.SimpleCard, "02");
			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.Face, "03");
			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.AccessPassword, "04");
			_genericMapping.Add(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.SecurityPassword, "05");

			// ToDictionary throws ArgumentException on a repeated key, so each code added above
			// must stay unique or the type fails to initialize.
			_specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
		}

		static public string GetSpecificType(AuthenticationTypeEnumForReleaseAnAccessWithAuthentication type)
		{
			return _genericMapping[type];
		}

		static public AuthenticationTypeEnumForReleaseAnAccessWithAuthentication GetGenericType(string type)
		{
			// An unknown code such as "06" raises KeyNotFoundException instead of returning a
			// default enum value.
			return _specificMapping[type];
		}
	}
}
