/*
 * Lists one supervisor's permissions, keyed by person id, with document and CPF numbers. The four
 * permissions cover the technical menu, date and time change, pendrive operations and paper roll
 * replacement, and each is an independent bool that reads as false when unset.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class Supervisor : BaseEntity
    {
        [Field("CD_PESSOA")]
        public long Id { get; set; }

        [Field("FL_PERM_SUPERV_PROG_TEC")]
        public bool HasTechnicalMenuPermission { get; set; }

        [Field("FL_PERM_SUPERV_DATA_HORA")]
        public bool HasChangeDateAndTimePermission { get; set; }

        [Field("FL_PERM_SUPERV_PENDRIVE")]
        public bool HasOperationsWithPendrivePermission { get; set; }

        [Field("FL_PERM_SUPERV_BOBINA")]
        public bool HasReplacePaperRollPermission { get; set; }

        [Field("NU_PIS")]
        public string DocumentNumber { get; set; }

        [Field("NU_CPF")]
        public string CpfNumber { get; set; }
    }
}
