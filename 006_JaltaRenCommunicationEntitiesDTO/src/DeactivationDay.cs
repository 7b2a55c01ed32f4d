/*
 * Pairs an equipment configuration id with one day number of a deactivation setting.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class DeactivationDay : BaseEntity
    {
        [Field("CD_CONFIG_EQUIPAMENTO")]
        public int SystemConfigurationId { get; set; }
        [Field("NU_DIA")]
        public int DayNumber { get; set; }
    }
}
