/*
 * Records whether one customization is enabled, keyed by a CustomizationTypeEnum value under its
 * Field name, with a description.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class CustomizationControl : BaseEntity
    {
        [Field("CD_CONFIGURACAO_CUSTOMIZACAO")]
        public CustomizationTypeEnum CustomizationType { get; set; }
        [Field("DS_CUSTOMIZACAO")]
        public string Description { get; set; }
        [Field("FL_HABILITADO")]
        public bool Enable { get; set; }
    }
}
