/*
 * Releases access for a list of codes in one direction, with an authentication type and a list of
 * templates. Both lists stay null until assigned.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class AllowAnAccessWithAuthenticationData : IMessageData
    {
        public List<string> CodeList { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public AuthenticationTypeEnumForReleaseAnAccessWithAuthentication AuthenticationTypeForReleaseAnAccessWithAuthentication { get; set; }

        public List<string> TemplateList { get; set; }
    }
}
