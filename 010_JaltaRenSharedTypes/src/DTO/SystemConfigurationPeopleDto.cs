/*
 * Configuration holding an HTTP address, an authentication key, a list of CNPJ entries and a
 * sync-all flag for the next execution.
 */
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.DTO {
    public class SystemConfigurationPeopleDto {
        public string AddressHttpPoint { get; set; }
        public IList<SystemConfigCNPJDto> SystemConfigCNPJ { get; set; }
        public string KeyAuthenticationPoint { get; set; }
        public bool SyncAllNextExecution { get; set; }
    }
}
