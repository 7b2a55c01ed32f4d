/*
 * Authentication settings for one side of a rule, origin or destination: an optional date window
 * and the authentication type to use.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.SharedTypes.DTO
{
    public class ExceptionalAuthorizationRuleAreasDto
    {
        public DateTime? AuthenticationInitialDate { get; set; }
        public DateTime? AuthenticationFinalDate { get; set; }

        /// <summary>
        /// A non-nullable enum always satisfies [Required]; [EnumDataType] rejects numbers not
        /// defined in the enum, using the resource message.
        /// </summary>
        [Required]
        [EnumDataType(typeof(AccessAuthenticationTypeEnum), ErrorMessageResourceName = "MSG_FIELD_ACCESSAUTHENTICATIONTYPE_INVALID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public AccessAuthenticationTypeEnum AccessAuthenticationType { get; set; }
    }
}
