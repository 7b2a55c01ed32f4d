using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Situação múltipla da pessoa
	/// </summary>
	public class MultiplePersonSituation : BaseEntity
    {
        #region [Properties]

        /// <summary>
        /// Código da situação múltipla da pessoa
        /// </summary>
        [Field("CD_SITUACAO_PESSOA_MULTIPLA")]
        public long Id { get; set; }

        /// <summary>
        /// Código da pessoa
        /// </summary>
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        /// <summary>
        /// Código de situação da pessoa
        /// </summary>
        [Field("CD_SITUACAO_PESSOA")]
        public long PersonSituationId { get; set; }

        /// <summary>
        /// Tipo de acesso da situação da pessoa
        /// </summary>
        [Field("TP_ACESSO")]
        public AccessSituationTypeEnum SituationType { get; set; }

        /// <summary>
        /// Descricão da situação da pessoa
        /// </summary>
        [Field("DS_SITUACAO_PESSOA")]
        public string SituationDescription { get; set; }

        /// <summary>
        /// Data Inicial da permissão dos acessos
        /// </summary>
        [Field("DT_PERIODO_INICIAL")]
        public DateTime DateTimeInitialPeriod { get; set; }

        /// <summary>
        /// Data Final da permissão dos acessos
        /// </summary>
        [Field("DT_PERIODO_FINAL")]
        public DateTime DateTimeFinalPeriod { get; set; }

        #endregion
    }
}
