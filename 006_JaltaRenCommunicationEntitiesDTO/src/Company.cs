/*
 * Holds a company id, name and domain; the Domanin property pairs with the field named Domain.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class Company : BaseEntity
    {
        [Field("Id")]
        public int Id { get; set; }
        [Field("CompanyName")]
        public string CompanyName { get; set; }
        [Field("Domain")]
        public string Domanin { get; set; }

        public Company()
        {
        }
    }
}
