using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Registro com comandos executados pelo usuário no gerenciador de comunicação.
    /// </summary>
    [DataContract()]
    public class ManagerCommand : BaseEntity
    {
        /// <summary>
        /// Código do comando no banco de dados.
        /// </summary>
        [Field("CD_COMANDO")]
        [DataMember()]
        public decimal Id { get; set; }

        /// <summary>
        /// Código do usuário do Access executando o comando.
        /// </summary>
        [Field("CD_USUARIO")]
        [DataMember()]
        public int UserId { get; set; }

        /// <summary>
        /// Tipo do comando.
        /// </summary>
        [Field("TP_COMANDO")]
        [DataMember()]
        public CommandTypeEnum CommandType { get; set; }

        /// <summary>
        /// Data de registro/envio do comando.
        /// </summary>
        [Field("DT_ENVIO")]
        [DataMember()]
        public DateTime SendDateTime { get; set; }

        /// <summary>
        /// IP do computador/estação/celular da origem do comando.
        /// </summary>
        [Field("DS_IP_USUARIO")]
        [DataMember()]
        public string UserIPAddress { get; set; }

        /// <summary>
        /// Código do gerenciador de comunicação associado ao comando.
        /// </summary>
        [Field("CD_GERENCIADOR_COMUNICACAO")]
        [DataMember()]
        public int ManagerId { get; set; }

        /// <summary>
        /// Status de envio do comando.
        /// </summary>
        [Field("TP_STATUS")]
        [DataMember()]
        public CommandStatusEnum CommandStatus { get; set; }

        /// <summary>
        /// Status de execução do comando. Pode ser sucesso ou falha.
        /// </summary>
        [Field("TP_RESULTADO")]
        [DataMember()]
        public CommandResultStatusEnum CommandResult { get; set; }
    }
}
