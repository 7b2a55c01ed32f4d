/*
 * Holds one CNPJ string, and SystemConfigurationPeopleDto keeps a list of them.
 */
namespace JaltaRen.SharedTypes.DTO {
    public class SystemConfigCNPJDto {
        public string CNPJ { get; set; }
    }
}
