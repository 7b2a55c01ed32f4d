using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Password change request for the app. Required on the non-nullable bool always succeeds, so a
    /// missing value becomes false.
    /// </summary>
    [Serializable]
    public class ChangePasswordAppDTO
    {
        /// <summary>
        /// Identificador do valor que será trocado no app.
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// Valor que vai fazer trocar a senha de login do app.
        /// </summary>
        [Required]
        public bool ChangePasswordNextLoginApp { get; set; }

        /// <summary>
        /// Senha para o app.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Password { get; set; }
    }
}
