/*
 * Holds a system configuration record as settable properties, each paired with a Field name
 * string. The settings cover access rules, counters and sync times, image and import/export paths,
 * extra person and visitor fields, and external service endpoints. The class is a data contract,
 * so DataContractSerializer writes only members marked DataMember, and a block of nineteen early
 * settings carries none. The class has no logic, so any validation of paths, ports or times
 * happens wherever the object is filled or read.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract]
    public class SystemConfiguration : BaseEntity
    {
        #region Properties

        [Field("CD_CONFIGURACAO")]
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// This property and the ones after it, through VisitorImagePath, lack DataMember. A copy
        /// made by DataContractSerializer therefore holds false, 0, null or the enum's zero member
        /// for each of them, whatever the sender had.
        /// </summary>
        [Field("FL_ACESSO_AREA_SEM_SENHA")]
        public bool AllowsAccessWithoutRegisteredPassword { get; set; }

        [Field("FL_ACESSO_AREA_SEM_DIGITAL")]
        public bool AllowsAccessWithoutRegisteredFingerprint { get; set; }

        [Field("FL_BLOQUEIA_SAIDA_VISITANTE")]
        public bool BlocksVisitorExit { get; set; }

        /// <summary>
        /// Enum-typed, so an unset value is whatever member has the underlying value 0, not null;
        /// the same holds for CollectType below.
        /// </summary>
        [Field("TP_CRED_PROV_REGRA")]
        public ProvisionalCredentialRuleEnum ProvisionalCredentialRule { get; set; }

        [Field("TX_MSG_INICIALIZACAO")]
        public string DefaultDisplayMessage { get; set; }

        [Field("FL_ALTERA_AREA_CREDENCIAL")]
        public bool ChangesCredentialAreaWhenResetCounter { get; set; }

        [Field("FL_CONTROLA_AREA")]
        public bool UpdateCredentialAreaWhenCommunicationIsLost { get; set; }

        [Field("TP_COLETA")]
        public CollectTypeEnum CollectType { get; set; }

        [Field("FL_ARMAZENA_PEDIDO_ACESSO")]
        public bool RegisterLogForAccessRequest { get; set; }

        [Field("FL_BANCO_ATUALIZA_HR_VERAO")]
        public bool DatabaseDaylightReference { get; set; }

        [Field("DT_HORARIO_VERAO_INICIO")]
        public DateTime? DaylightStart { get; set; }

        [Field("DT_HORARIO_VERAO_FIM")]
        public DateTime? DaylightEnd { get; set; }

        /// <summary>
        /// Nullable, like the other timestamp properties here, so null stands for no scheduled
        /// time.
        /// </summary>
        [Field("DT_HORARIO_SINC_DATA_HORA")]
        public DateTime? TimestampToSyncDateTime { get; set; }

        /// <summary>
        /// This bool is stored apart from the nullable TimestampToSyncQtCounter below, and nothing
        /// in this class ties them together, so the flag can be true while the time is null.
        /// </summary>
        [Field("FL_ZERAR_CONTADOR_QTD")]
        public bool InitializeQuantityCounter { get; set; }

        [Field("DT_SINCRONIZAR_CONTADOR_QTD")]
        public DateTime? TimestampToSyncQtCounter { get; set; }

        [Field("FL_COLETAR_ESTATISTICA_ACESSO")]
        public bool IsStatisticsEnabled { get; set; }

        [Field("NU_ATUALIZA_STATUS_EQUIPAMENTO")]
        public long TimeToUpdateEquipmentStatus { get; set; }

        [Field("TX_CAMINHO_FOTO_PESSOA")]
        public string PersonImagePath { get; set; }

        [Field("TX_CAMINHO_FOTO_VISITANTE")]
        public string VisitorImagePath { get; set; }

        [Field("NM_DOCUMENTO1_PESSOA")]
        [DataMember]
        public string DocumentPersonName1 { get; set; }

        /// <summary>
        /// PersonDefaultAccessProfileRule and PersonDefaultSituation are int, while the profile and
        /// rule ids on Credential and CredentialRule are long, so a value stored here must fit in
        /// int.
        /// </summary>
        [Field("CD_PERFIL_ACESSO_PESSOA")]
        [DataMember]
        public int PersonDefaultAccessProfileRule { get; set; }

        [Field("CD_SITUACAO_PESSOA_DEFAULT")]
        [DataMember]
        public int PersonDefaultSituation { get; set; }

        #region Additional

        /// <summary>
        /// Ten pairs follow, each an AditionalFieldN string matched with a TypeAditionalFieldN int
        /// that reads 0 when unset. Adding an eleventh pair needs two new properties, each with its
        /// own Field name and DataMember attribute.
        /// </summary>
        [Field("NM_CAMPO1_PESSOA")]
        [DataMember]
        public string AditionalField1 { get; set; }

        [Field("TP_CAMPO1_PESSOA")]
        [DataMember]
        public int TypeAditionalField1 { get; set; }

        [Field("NM_CAMPO2_PESSOA")]
        [DataMember]
        public string AditionalField2 { get; set; }

        [Field("TP_CAMPO2_PESSOA")]
        [DataMember]
        public int TypeAditionalField2 { get; set; }

        [Field("NM_CAMPO3_PESSOA")]
        [DataMember]
        public string AditionalField3 { get; set; }

        [Field("TP_CAMPO3_PESSOA")]
        [DataMember]
        public int TypeAditionalField3 { get; set; }

        [Field("NM_CAMPO4_PESSOA")]
        [DataMember]
        public string AditionalField4 { get; set; }

        [Field("TP_CAMPO4_PESSOA")]
        [DataMember]
        public int TypeAditionalField4 { get; set; }

        [Field("NM_CAMPO5_PESSOA")]
        [DataMember]
        public string AditionalField5 { get; set; }

        [Field("TP_CAMPO5_PESSOA")]
        [DataMember]
        public int TypeAditionalField5 { get; set; }

        [Field("NM_CAMPO6_PESSOA")]
        [DataMember]
        public string AditionalField6 { get; set; }

        [Field("TP_CAMPO6_PESSOA")]
        [DataMember]
        public int TypeAditionalField6 { get; set; }

        [Field("NM_CAMPO7_PESSOA")]
        [DataMember]
        public string AditionalField7 { get; set; }

        [Field("TP_CAMPO7_PESSOA")]
        [DataMember]
        public int TypeAditionalField7 { get; set; }

        [Field("NM_CAMPO8_PESSOA")]
        [DataMember]
        public string AditionalField8 { get; set; }

        [Field("TP_CAMPO8_PESSOA")]
        [DataMember]
        public int TypeAditionalField8 { get; set; }

        [Field("NM_CAMPO9_PESSOA")]
        [DataMember]
        public string AditionalField9 { get; set; }

        [Field("TP_CAMPO9_PESSOA")]
        [DataMember]
        public int TypeAditionalField9 { get; set; }

        [Field("NM_CAMPO10_PESSOA")]
        [DataMember]
        public string AditionalField10 { get; set; }

        [Field("TP_CAMPO10_PESSOA")]
        [DataMember]
        public int TypeAditionalField10 { get; set; }

        #endregion

        #region Visitor Additional 

        /// <summary>
        /// The visitor pairs use the same string/int pairing as the person pairs, with four pairs
        /// instead of ten; the Visitor suffix keeps their member names apart from the person pairs
        /// above.
        /// </summary>
        [Field("NM_CAMPO1_VISITANTE")]
        [DataMember]
        public string AditionalFieldVisitor1 { get; set; }

        [Field("TP_CAMPO1_VISITANTE")]
        [DataMember]
        public int TypeAditionalFieldVisitor1 { get; set; }

        [Field("NM_CAMPO2_VISITANTE")]
        [DataMember]
        public string AditionalFieldVisitor2 { get; set; }

        [Field("TP_CAMPO2_VISITANTE")]
        [DataMember]
        public int TypeAditionalFieldVisitor2 { get; set; }

        [Field("NM_CAMPO3_VISITANTE")]
        [DataMember]
        public string AditionalFieldVisitor3 { get; set; }

        [Field("TP_CAMPO3_VISITANTE")]
        [DataMember]
        public int TypeAditionalFieldVisitor3 { get; set; }

        [Field("NM_CAMPO4_VISITANTE")]
        [DataMember]
        public string AditionalFieldVisitor4 { get; set; }

        [Field("TP_CAMPO4_VISITANTE")]
        [DataMember]
        public int TypeAditionalFieldVisitor4 { get; set; }

        #endregion

        /// <summary>
        /// Three groups follow, each made of an address string, an int port and a bool flag. The
        /// first lists address, port and flag, while the next two list port, address and flag. The
        /// listing order does not matter on the wire, because DataContractSerializer orders members
        /// without an Order value alphabetically.
        /// </summary>
        [Field("TX_END_BASE_SAGEM")]
        [DataMember]
        public string SagemBaseAddress { get; set; }

        [Field("NU_PORTA_BASE_SAGEM")]
        [DataMember]
        public int SagemBasePort { get; set; }

        [Field("FL_UTILIZA_BASE_1R_SAGEM")]
        [DataMember]
        public bool SagemUseBase { get; set; }

        [Field("NU_PORTA_BASE_INTTELIX")]
        [DataMember]
        public int IntellixBasePort { get; set; }

        [Field("TX_END_BASE_INTTELIX")]
        [DataMember]
        public string IntellixBaseAddress { get; set; }

        [Field("FL_UTILIZA_BASE_1R_INTTELIX")]
        [DataMember]
        public bool IntellixUseBase { get; set; }

        [Field("NU_PORTA_BASE_SUPREMA")]
        [DataMember]
        public int SupremaBasePort { get; set; }

        [Field("TX_END_BASE_SUPREMA")]
        [DataMember]
        public string SupremaBaseAddress { get; set; }

        [Field("FL_UTILIZA_BASE_1R_SUPREMA")]
        [DataMember]
        public bool SupremaUseBase { get; set; }

        [Field("FL_SINCRONIZA_DIGITAL_VISITA")]
        [DataMember]
        public bool SynchronizeDigitalVisit { get; set; }

        [Field("DT_HORARIO_LIMPEZA_DIG_VISITA")]
        [DataMember]
        public DateTime? TimestampCleanDigitalVisitor { get; set; }

        [Field("FL_NOTIFICA_AUSENTE")]
        [DataMember]
        public bool AbsentNotificationWithoutCommunication { get; set; }

        [Field("NU_TIMEOUT_AUTOR_EXCEP_EQUIP")]
        [DataMember]
        public int AuthorizationExceptionalOnEquipmentTimeout { get; set; }

        /// <summary>
        /// UsingInquireRemote and AddressInquireRemote are separate members, so the address can be
        /// null or empty while the flag is true, and a reader has to check both.
        /// </summary>
        [Field("FL_UTILIZA_CONSULTA_REMOTA")]
        [DataMember]
        public bool UsingInquireRemote { get; set; }

        [Field("TX_END_HTTP_CONSULTA_REMOTA")]
        [DataMember]
        public string AddressInquireRemote { get; set; }

        /// <summary>
        /// Begin and end of a sync window, both nullable and independent of each other, so one can
        /// be set without the other.
        /// </summary>
        [Field("DT_HORARIO_SINC_DIGITAL_INICIO")]
        [DataMember]
        public DateTime? TimestampSyncDigitalBegin { get; set; }

        [Field("DT_HORARIO_SINC_DIGITAL_FIM")]
        [DataMember]
        public DateTime? TimestampSyncDigitalEnd { get; set; }

        [Field("FL_IXVERENCAO_TASY")]
        [DataMember]
        public bool UsingIxverentionTasy { get; set; }


        [Field("TX_ENDERECO_TASY")]
        [DataMember]
        public string AddressForIxverentionTasy { get; set; }

        /// <summary>
        /// SotitionType has no Name on its DataMember, so its member name is also its serialized
        /// element name, and renaming the property changes what appears on the wire.
        /// </summary>
        [Field("TP_SORTEIO")]
        [DataMember]
        public SotitionTypeEnum SotitionType { get; set; }

        [Field("DT_SORTEIO_INTERVAL_BLOQ")]
        [DataMember]
        public DateTime? TimestampSortitionBloqInterval { get; set; }

        [Field("FL_SINCRONIZA_DADOS")]
        [DataMember]
        public bool SynchronizeData { get; set; }

        [Field("FL_SINCRONIZA_DIGITAL")]
        [DataMember]
        public bool SynchronizeDigitalPerson { get; set; }

        /// <summary>
        /// Three groups follow, each with a path string, a bool FTP flag, and user and password
        /// strings. The two export groups list user, password, flag and path, and the import group
        /// lists path, flag, user and password. As with the address groups above, this order has no
        /// effect on serialization.
        /// </summary>
        [Field("TX_CAMINHO_EXP_REP_FTP_USUARIO")]
        [DataMember]
        public string ExportRepFtpUser { get; set; }

        [Field("TX_CAMINHO_EXP_REP_FTP_SENHA")]
        [DataMember]
        public string ExportRepFtpPassword { get; set; }

        [Field("FL_CAMINHO_EXP_REP_FTP")]
        [DataMember]
        public bool IsExportRepInFtp { get; set; }

        [Field("TX_CAMINHO_EXPORTACAO_REP")]
        [DataMember]
        public string PathForExportRep { get; set; }

        [Field("TX_CAMINHO_EXP_LOG_FTP_USUARIO")]
        [DataMember]
        public string ExportLogAccessFtpUser { get; set; }

        [Field("TX_CAMINHO_EXP_LOG_FTP_SENHA")]
        [DataMember]
        public string ExportLogAccessFtpPassword { get; set; }

        [Field("FL_CAMINHO_EXP_LOG_FTP")]
        [DataMember]
        public bool IsExportLogAccessInFtp { get; set; }

        [Field("TX_CAMINHO_EXP_LOG_ACESSO")]
        [DataMember]
        public string PathForExportLogAccess { get; set; }

        [Field("TX_CAMINHO_IMPORTACAO_PESSOA")]
        [DataMember]
        public string PathForImportPerson { get; set; }

        [Field("FL_CAMINHO_IMP_PESSOAS_FTP")]
        [DataMember]
        public bool IsImportPersonInFtp { get; set; }

        [Field("TX_CAMINHO_IMP_PES_FTP_USUARIO")]
        [DataMember]
        public string ImportPersonFtpUser { get; set; }

        [Field("TX_CAMINHO_IMP_PES_FTP_SENHA")]
        [DataMember]
        public string ImportPersonFtpPassword { get; set; }

        /// <summary>
        /// ResentCommandsWithError and QuantityDaysResentCommand are independent, so a day count of
        /// 0 is stored as is when the flag is true, and this class does not require a positive
        /// value.
        /// </summary>
        [Field("FL_REENVIAR_COMANDOS_COM_ERRO")]
        [DataMember]
        public bool ResentCommandsWithError { get; set; }

        [Field("NU_QUANT_DIAS_REENVIO_COMANDO")]
        [DataMember]
        public int QuantityDaysResentCommand { get; set; }

        [Field("FL_ARMAZENAR_FOTO_CAMERA_IP")]
        [DataMember]
        public bool WritePhotoCameraIp { get; set; }

        /// <summary>
        /// Enum-typed, so an unset value is the member with value 0. The three ALPR strings below
        /// are independent of it and can be null whatever validation type is chosen.
        /// </summary>
        [Field("TP_VALIDACAO_PLACA_VEICULO")]
        [DataMember]
        public VehiclePlateValidateTypeEnum VehiclePlateValidateType { get; set; }

        [Field("TX_END_HTTP_ALPR")]
        [DataMember]
        public string EndpointHttpAlpr { get; set; }

        [Field("TX_USER_ALPR")]
        [DataMember]
        public string UserAlpr { get; set; }

        [Field("TX_ACCESSKEY_ALPR")]
        [DataMember]
        public string AccessKeyAlpr { get; set; }

        /// <summary>
        /// These are the last members of the contract. A new setting added after them needs a
        /// DataMember attribute to be serialized like its neighbours, and a Field attribute to
        /// match them.
        /// </summary>
        [Field("FL_NOTIFICAR_VISITA_ANDAMENTO")]
        [DataMember]
        public bool NotifyVisitInProgress { get; set; }

        [Field("FL_IXVERENCAO_SEMPARAR")]
        [DataMember]
        public bool IsParticipeWithoutStop { get; set; }

        #endregion
    }
}
