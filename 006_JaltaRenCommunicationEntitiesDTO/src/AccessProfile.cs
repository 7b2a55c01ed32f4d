/*
 * Pairs an access profile id with its name, each under its Field name.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessProfile : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO")]
        public long Id { get; set; }
        [Field("NM_PERFIL_ACESSO")]
        public string Description { get; set; }
    }
}
