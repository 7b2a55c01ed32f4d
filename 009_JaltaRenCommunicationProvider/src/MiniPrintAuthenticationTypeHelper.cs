/*
 * Converts the program's authentication types to the printpoint library's
 * EPrintPointAuthenticationType through a fixed five-entry table. The static constructor fills the
 * table once, and the conversion only goes one way.
 */
using JaltaRen.SharedTypes.Enums;
using org.pelravio.brividex.watchComm.impl.printpoint;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    public class MiniPrintAuthenticationTypeHelper
    {
        private static readonly Dictionary<AuthenticationTypeEnum, EPrintPointAuthenticationType> _genericMapping;

        static MiniPrintAuthenticationTypeHelper()
        {
            _genericMapping = new Dictionary<AuthenticationTypeEnum, EPrintPointAuthenticationType>();
            _genericMapping.Add(AuthenticationTypeEnum.Card, EPrintPointAuthenticationType.CARD);
            _genericMapping.Add(AuthenticationTypeEnum.Password, EPrintPointAuthenticationType.PASSWORD);
            _genericMapping.Add(AuthenticationTypeEnum.CardPassword, EPrintPointAuthenticationType.CARD_PASSWORD);
            _genericMapping.Add(AuthenticationTypeEnum.PasswordCard, EPrintPointAuthenticationType.PASSWORD_CARD);
            _genericMapping.Add(AuthenticationTypeEnum.FingerprintCardLater, EPrintPointAuthenticationType.FINGERPRINT_CARD_LATER);
        }

        public static EPrintPointAuthenticationType GetSpecificType(AuthenticationTypeEnum type)
        {
            // Any authentication type other than the five added throws KeyNotFoundException rather
            // than falling back to a default. This includes a newly added enum member, so a new
            // member needs its own Add in the static constructor.
            return _genericMapping[type];
        }
    }
}
