/*
 * Links a person to a vehicle id, with a flag saying whether access with that vehicle uses double
 * authentication.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonVehicle : BaseEntity
    {
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        [Field("CD_VEICULO")]
        public int IdVehicle { get; set; }
        
        [Field("FL_DUPLA_AUTENTICACAO")]
        public bool IsDoubleAuthentication { get; set; }
    }
}
