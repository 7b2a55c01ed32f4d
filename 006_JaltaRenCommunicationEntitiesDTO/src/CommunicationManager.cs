/*
 * Carries one communication manager record as a plain property bag with no logic of its own. Each
 * property is paired with a name string through the Field attribute. The class is a data contract
 * and every property is marked DataMember, so DataContractSerializer writes all of them. Any
 * checks on ports, flags or addresses belong to the code that fills or reads the object.
 */
using JaltaRen.SharedTypes.Enums;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract]
    public class CommunicationManager : BaseEntity
    {
        #region Properties

        [Field("CD_GERENCIADOR_COMUNICACAO")]
        [DataMember]
        public int Id { get; set; }

        [Field("NM_GERENCIADOR_COMUNICACAO")]
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Port and PortServer are plain int, so an unset port reads as 0 rather than null, and
        /// callers cannot tell a missing port from an explicit 0.
        /// </summary>
        [Field("NU_PORTA")]
        [DataMember]
        public int Port { get; set; }

        [Field("NM_SERVICO_COMUNICACAO")]
        [DataMember]
        public string ServiceName { get; set; }

        [Field("FL_ALERTA_PERDA_CONEXAO")]
        [DataMember]
        public bool DatabaseConnectionNotificationEnabled { get; set; }

        [Field("FL_ALERTA_ERRO")]
        [DataMember]
        public bool ErrorNotificationEnabled { get; set; }

        [Field("FL_ALERTA_CONECTADO")]
        [DataMember]
        public bool CommunicationConnectionNotificationEnabled { get; set; }

        [Field("FL_ALERTA_AREA_SEM_CONTROLE")]
        [DataMember]
        public bool AreaControlNotificationEnabled { get; set; }

        [Field("FL_ALERTA_MODO")]
        [DataMember]
        public bool EquipmentModeNotificationEnabled { get; set; }

        [Field("FL_ALERTA_ALIMENTACAO")]
        [DataMember]
        public bool PowerSupplyNotificationEnabled { get; set; }

        [Field("FL_ALERTA_AFD")]
        [DataMember]
        public bool AFDNotificationEnabled { get; set; }

        [Field("FL_ALERTA_RIM")]
        [DataMember]
        public bool RIMNotificationEnabled { get; set; }

        [Field("FL_ALERTA_ATIVADO")]
        [DataMember]
        public bool ActivationNotificationEnabled { get; set; }

        [Field("FL_ALERTA_ESTADO_BOBINA")]
        [DataMember]
        public bool PaperRollNotificationEnabled { get; set; }

        [Field("TX_EMAILS")]
        [DataMember]
        public string NotificationAddresses { get; set; }

        /// <summary>
        /// Nullable, so a record with no manager type set holds null here instead of falling back
        /// to the enum member whose value is 0.
        /// </summary>
        [Field("TP_GERENCIADOR_COMUNICACAO")]
        [DataMember]
        public CommunicationManagerTypeEnum? CommunicationManagerType { get; set; }

        [Field("DS_ENDERECO_IP")]
        [DataMember]
        public string AddressIpServer { get; set; }

        [Field("NU_PORTA_SERVER")]
        [DataMember]
        public int PortServer { get; set; }

        [Field("DS_CHAVE_CRIPTOGRAFIA")]
        [DataMember]
        public string KeyEncryption { get; set; }

        [Field("FL_UTILIZA_IXVERENCAO_REST")]
        [DataMember]
        public bool UseRestIxverention { get; set; }

        [Field("TX_END_REST")]
        [DataMember]
        public string RestAddress { get; set; }

        [Field("TX_TOKEN_REST")]
        [DataMember]
        public string RestToken { get; set; }

        /// <summary>
        /// Nullable, unlike the other numeric properties in this class, so a missing unit stays
        /// null rather than becoming 0.
        /// </summary>
        [Field("NU_UNIDADE_REST")]
        [DataMember]
        public int? RestUnit { get; set; }

        #endregion
    }
}
