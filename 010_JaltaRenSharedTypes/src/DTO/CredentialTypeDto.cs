/*
 * Holds a credential type's id, description and authentication kind as plain settable properties.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    public class CredentialTypeDto
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public CredentialAuthenticationTypeEnum CredentialAuthenticationType { get; set; }

    }
}
