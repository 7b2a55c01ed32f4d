/*
 * Holds one precedence entry of an access profile for a group and area: a restriction flag, a
 * working-time id, two temperature values and a mask/temperature notify flag, each tied to a field
 * name. Every property is non-nullable, so unset values read as 0 or false.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessProfilePrecedence : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO_PRECEDENCIA")]
        public long Id { get; set; }
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }
        [Field("CD_AREA")]
        public int AreaId { get; set; }
        [Field("FL_RESTR_PRECEDENCIA")]
        public bool RestrictionPrecedence { get; set; }
        [Field("CD_JORNADA_PRECEDENCIA")]
        public int WorkingTimeId { get; set; }
        [Field("VL_TEMPERATURA_DE")]
        public decimal TemperatureFrom { get; set; }
        [Field("VL_TEMPERATURA_ATE")]
        public decimal TemperatureTo { get; set; }
        [Field("FL_NOTIFICA_MASC_TEMP")]
        public bool NotifyMaskTemperature { get; set; }
    }
}
