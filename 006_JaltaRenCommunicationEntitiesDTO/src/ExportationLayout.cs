/*
 * Holds an export layout id, description and format text, each under its Field name.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class ExportationLayout : BaseEntity
    {
        [Field("CD_LAYOUT_EXPORTACAO")]
        public int id { get; set; }
        [Field("DS_LAYOUT_EXPORTACAO")]
        public string Description { get; set; }
        [Field("TX_FORMATO")]
        public string Format { get; set; }
    }
}
