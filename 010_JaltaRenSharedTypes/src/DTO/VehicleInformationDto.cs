using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Address information for a vehicle. [Required] on IdVehicle cannot fail because an int
    /// defaults to 0.
    /// </summary>
    public class VehicleInformationDto
    {
        /// <summary>
        /// Identificador no banco do iPass
        /// </summary>
        [Required]
        public int IdVehicle { get; set; }

        /// <summary>
        /// Logradouro
        /// </summary>
        [Required]
        public string PublicPlace { get; set; }

        /// <summary>
        /// Número
        /// </summary>
        [Required]
        public string Number { get; set; }

        /// <summary>
        /// Complemento
        /// </summary>
        public string Complement { get; set; }

        /// <summary>
        /// Bairro
        /// </summary>
        [Required]
        public string Neighborhood { get; set; }

        /// <summary>
        /// Cidade
        /// </summary>
        [Required]
        public string City { get; set; }

        /// <summary>
        /// Cep
        /// </summary>
        [Required]
        public string Cep { get; set; }

        /// <summary>
        /// UF
        /// </summary>
        [Required]
        public string Uf { get; set; }

        /// <summary>
        /// Envia para a API
        /// </summary>
        public bool SendToApi { get; set; }
    }
}
