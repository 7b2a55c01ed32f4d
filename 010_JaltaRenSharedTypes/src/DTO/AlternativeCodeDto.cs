/*
 * Holds one numeric code kept as text. Validation rejects a Code that is null, empty or only
 * whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    public class AlternativeCodeDto
    {
        #region Properties

        /// <summary>
        ///     O código numérico.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Code { get; set; }

        #endregion Properties
    }
}
