/*
 * Carries a request to release an access after authentication: the codes, the direction, the
 * authentication type and the templates. Serialization follows the data contract, and each Order
 * value fixes where its member appears.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    [DataContract]
    [Serializable]
    public class AllowAnAccessWithAuthenticationParams
    {
        /// <summary>
        /// The four members are serialized in Order 1 through 4.
        /// </summary>
        [DataMember(Order = 1)]
        public List<string> CodeList { get; set; }
        [DataMember(Order = 2)]
        public AccessDirectionType AccessDirectionTypeEnum { get; set; }
        [DataMember(Order = 3)]
        public AuthenticationTypeEnumForReleaseAnAccessWithAuthentication AuthenticationTypeForReleaseAnAccessWithAuthentication { get; set; }
        [DataMember(Order = 4)]
        public List<string> TemplateList { get; set; }
    }
}
