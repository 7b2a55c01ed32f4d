using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de Credenciais
    /// </summary>
    public class PersonCredentialDto
    {
        #region properties

        /// <summary>
        /// Identificador de pessoa
        /// </summary>
        [Required]
        public long PersonId { get; set; }

        /// <summary>
        /// Número de Credencial
        /// </summary>
        [Required]
        public decimal CredentialNumber { get; set; }

        /// <summary>
        /// Data do que a credencial inicia a fazer efeito
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DataType(DataType.DateTime)]
        public DateTime? InitialDate { get; set; }

        /// <summary>
        /// Data que a credencial para de fazer efeito
        /// </summary>
        public DateTime? FinalDate { get; set; }

        /// <summary>
        /// Hora definida para o iPass coletar as credenciais dos usuários para serem armazenadas nos equipamentos REP
        /// </summary>
        [DataType(DataType.Time)]
        public DateTime? TimeCollectInSafe { get; set; }

        /// <summary>
        /// Credenciamento para uso do REP
        /// </summary>
        public bool? ForREPUse { get; set; }

        /// <summary>
        /// Credenciamento para uso facial
        /// </summary>
        public bool? ForFaceUse { get; set; }

        /// <summary>
        /// Modificada data de liberação para credencial.
        /// </summary>
        public virtual DateTime? CredentialReleasementDatetime { get; set; }
        #endregion
    }
}
