using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Classe para persistência de notificação FCM
	/// </summary>
	public class NotificationFCM : BaseEntity
    {
        #region [Properties]

        /// <summary>
        /// Código da persistência da notificação FCM
        /// </summary>
        [Field("CD_NOTIFICACAO_FCM_APP")]
        public long Id { get; set; }

        /// <summary>
        /// Código da pessoa
        /// </summary>
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        /// <summary>
        /// Mensagem
        /// </summary>
        [Field("DS_MENSAGEM")]
        public string Message { get; set; }

        /// <summary>
        /// Título da notificação
        /// </summary>
        [Field("DS_TITULO")]
        public string Title { get; set; }

        /// <summary>
        /// Status da mensagem
        /// </summary>
        [Field("TP_STATUS")]
        public NotificationStatusEnum Status { get; set; }

        /// <summary>
        /// Data e hora da mensagem
        /// </summary>
        [Field("DT_PERSISTENCIA")]
        public DateTime DatetimePersistence { get; set; }

        /// <summary>
        /// Conteúdo da mensagem
        /// </summary>
        [Field("DS_CONTEUDO")]
        public string Content{ get; set; }

        #endregion
    }
}
