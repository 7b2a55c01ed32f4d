using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// DTO de grupo do autorizador
    /// </summary>
    public class PersonAuthorizerGroupDto
    {
        #region properties

        /// <summary>
        /// número do grupo
        /// </summary>
        public int EquipmentGroupNumber { get; set; }

        #endregion properties
    }
}
