/*
 * Carries the system settings used to start communication. These are the default display message,
 * collect type, equipment status update interval and exceptional-authorization timeout, plus an
 * integration flag and address. It also holds data sync and command resend settings, camera photo
 * storage, and vehicle plate validation with its endpoint and credentials, along with sync
 * timestamps and the communication version. As a data contract, DataContractSerializer writes only
 * the properties marked DataMember.
 */
using System;
using JaltaRen.SharedTypes.Enums;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract]
    public class SystemConfigurationToStartCommunication : BaseEntity
    {
        [DataMember]
        [Field("TX_MSG_INICIALIZACAO")]
        public string DefaultDisplayMessage { get; set; }

        [DataMember]
        [Field("TP_COLETA")]
        public CollectTypeEnum CollectType { get; set; }

        [DataMember]
        [Field("NU_ATUALIZA_STATUS_EQUIPAMENTO")]
        public long TimeToUpdateEquipmentStatus { get; set; }

        [DataMember]
        [Field("NU_TIMEOUT_AUTOR_EXCEP_EQUIP")]
        public int AuthorizationExceptionalOnEquipmentTimeout { get; set; }

        [DataMember]
        [Field("FL_IXVERENCAO_TASY")]
        public bool UsingIxverentionTasy { get; set; }

        [DataMember]
        [Field("TX_ENDERECO_TASY")]
        public string AddressForIxverentionTasy { get; set; }

        [DataMember]
        [Field("FL_SINCRONIZA_DADOS")]
        public bool SynchronizeData { get; set; }

        [DataMember]
        [Field("FL_REENVIAR_COMANDOS_COM_ERRO")]
        public bool ResentCommandsWithError { get; set; }

        /// <summary>
        /// Read together with ResentCommandsWithError above; as an int, it reads as 0 when unset.
        /// </summary>
        [DataMember]
        [Field("NU_QUANT_DIAS_REENVIO_COMANDO")]
        public int QuantityDaysResentCommand { get; set; }

        [DataMember]
        [Field("FL_ARMAZENAR_FOTO_CAMERA_IP")]
        public bool WritePhotoCameraIp { get; set; }

        [DataMember]
        [Field("TP_VALIDACAO_PLACA_VEICULO")]
        public VehiclePlateValidateTypeEnum VehiclePlateValidateType { get; set; }

        [DataMember]
        [Field("TX_END_HTTP_ALPR")]
        public string EndpointHttpAlpr { get; set; }

        [DataMember]
        [Field("TX_USER_ALPR")]
        public string UserAlpr { get; set; }

        [DataMember]
        [Field("TX_ACCESSKEY_ALPR")]
        public string AccessKeyAlpr { get; set; }

        /// <summary>
        /// TimestampToSyncDateTime and TimestampToSynQtCounter carry Field but no DataMember. They
        /// can be filled from their fields yet are left out when this object is serialized under
        /// its data contract.
        /// </summary>
        [Field("DT_HORARIO_SINC_DATA_HORA")]
        public DateTime? TimestampToSyncDateTime { get; set; }

        [Field("DT_SINCRONIZAR_CONTADOR_QTD")]
        public DateTime? TimestampToSynQtCounter { get; set; }

        [Field("FL_SINCRONIZA_DIGITAL_VISITA")]
        [DataMember]
        public bool SynchronizeDigitalVisit { get; set; }

        [Field("TX_VERSAO_COMUNICACAO")]
        [DataMember]
        public string CommunicationVersion { get; set; }
    }
}
