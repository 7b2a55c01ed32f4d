using System;

namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Row queued for sending to UniSolution. StatusDispatch marks whether it went out and Protocol
	/// holds the reply that confirms receipt. TypeOperation carries one of the letters I, U or D.
	/// DateTimeIncludeData records when the row was queued.
	/// </summary>
	public class IxverentionUniSolution : BaseEntity
    {

        /// <summary>
        /// Id da ixverenção
        /// </summary>
        [Field("CD_IXVERENCAO_UNISOLU_COM")]
        public int Id { get; set; }

        /// <summary>
        /// Dados que será enviado para o UniSolution
        /// </summary>
        [Field("DS_DADOS")]
        public string Data { get; set; }

        /// <summary>
        /// Status de envio da ixverenção para o UniSolution
        /// </summary>
        [Field("TP_STATUS_ENVIO")]
        public bool StatusDispatch { get; set; }

        /// <summary>
        /// Retorno do UniSolution para confirmar que os dados chegaram com sucesso
        /// </summary>
        [Field("DS_PROTOCOLO")]
        public string Protocol { get; set; }

        /// <summary>
        /// Data da inclusão para ser realizada a ixverenção
        /// </summary>
        [Field("DT_INCLUSAO_DADOS")]
        public DateTime DateTimeIncludeData { get; set; }

        /// <summary>
        /// Tipo da operação: I, U ou D
        /// </summary>
        [Field("TP_TIPO_OPERACAO")]
        public string TypeOperation { get; set; }
    }
}
