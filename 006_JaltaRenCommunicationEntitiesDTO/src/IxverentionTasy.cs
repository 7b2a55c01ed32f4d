using System;

namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Ixverenção com o sistema Tasy
	/// </summary>
	public class IxverentionTasy : BaseEntity
    {

        #region [Properties]

        /// <summary>
        /// Código da visita
        /// </summary>
        [Field("CD_VISITA")]
        public long VisitId { get; set; }

        /// <summary>
        /// Código do crachá
        /// </summary>
        [Field("CD_BARRAS")]
        public long BarsId { get; set; }

        /// <summary>
        /// Número do documento
        /// </summary>
        [Field("NU_DOCUMENTO")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Data da baixa do crachá
        /// </summary>
        [Field("DT_BAIXA_CREDENCIAL")]
        public DateTime? DateTimeCredentialDisassociate { get; set; }

        /// <summary>
        /// Flag que marca visitantes que tiveram a credencial baixada
        /// </summary>
        [Field("FL_BAIXA")]
        public bool isDisassociate { get; set; }

        #endregion
    }
}
