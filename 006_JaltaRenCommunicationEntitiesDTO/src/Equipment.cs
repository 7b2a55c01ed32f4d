/*
 * Holds one equipment unit's full configuration as a flat set of auto-properties, with no logic
 * beyond the constructor. Each property carries a [Field] name next to its C# name. Because the
 * class is a [DataContract], only members marked [DataMember] take part when
 * DataContractSerializer writes or reads it, and every property here is marked, including
 * Hardware, which alone has no [Field] name. Value-type settings that may be absent are nullable,
 * so null stays distinct from zero or an enum's first member. Related records are referenced by
 * integer ids, not object references.
 */
using JaltaRen.SharedTypes.Enums;
using Platform.Reflections.DataAnnotations;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// As a [DataContract] type, any property added later without [DataMember] is silently left out
    /// of serialization, and DataContractSerializer builds instances without running the
    /// constructor at the end of the class.
    /// </summary>
    [DataContract]
    public class Equipment : BaseEntity
    {
        /// <summary>
        /// Integer key of this equipment record; GroupId, FunctionSetId, MessageSetId and
        /// EquipmentConfigId below hold keys of other records in the same integer form.
        /// </summary>
        [Field("CD_EQUIPAMENTO")]
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Number is held apart from Id and Address, and nothing here keeps them in step, so a
        /// lookup must use whichever one it was actually given.
        /// </summary>
        [Field("NU_EQUIPAMENTO")]
        [DataMember]
        public int Number { get; set; }

        [Field("DS_EQUIPAMENTO")]
        [DataMember]
        public string Description { get; set; }

        [Field("FL_SOLICITA_SENHA")]
        [DataMember]
        public bool PasswordRequired { get; set; }

        /// <summary>
        /// FunnelCount is a plain int with no bounds enforced in this class, so zero or negative
        /// values are accepted as they are.
        /// </summary>
        [Field("NU_LEITORES")]
        [DataMember]
        public int FunnelCount { get; set; }

        [Field("FL_CONTROLA_ACESSO")]
        [DataMember]
        public bool ControlledAccess { get; set; }

        [Field("FL_SINCRONIZAR_COMANDOS")]
        [DataMember]
        public bool SynchronizeCommands { get; set; }

        [Field("DS_NUMERO_SERIE")]
        [DataMember]
        public string SerialNumber { get; set; }

        [Field("FL_VALIDA_REGRAS_PERFIL")]
        [DataMember]
        public bool Activated { get; set; }

        [Field("FL_BAIXA_CREDENCIAL_VISITANTE")]
        [DataMember]
        public bool ReleaseVisitorCredential { get; set; }

        [Field("FL_BLOQUEIA_SAIDA_VISITANTE")]
        [DataMember]
        public bool BlocksVisitorExit { get; set; }

        [Field("DS_ENDERECO_IP")]
        [DataMember]
        public string IP { get; set; }

        /// <summary>
        /// Port is text while PortBaudRate and CameraPort are numeric, so a caller that needs a
        /// number must parse it and handle a null or non-numeric string.
        /// </summary>
        [Field("NU_PORTA")]
        [DataMember]
        public string Port { get; set; }

        [Field("NU_REMOTA")]
        [DataMember]
        public int Address { get; set; }

        /// <summary>
        /// Nullable enum, so null means no value is set, which differs from the enum's zero-valued
        /// member; the constructor sets this and five other nullable enums to null explicitly.
        /// </summary>
        [Field("TP_EQUIPAMENTO")]
        [DataMember]
        public ActuationTypeEnum? Actuation { get; set; }

        [Field("CD_GRUPO")]
        [DataMember]
        public int GroupId { get; set; }

        [Field("CD_CONJUNTO_FUNCOES")]
        [DataMember]
        public int FunctionSetId { get; set; }

        [Field("CD_CONJUNTO_MENSAGENS")]
        [DataMember]
        public int MessageSetId { get; set; }

        [Field("CD_CONFIG_EQUIPAMENTO")]
        [DataMember]
        public int EquipmentConfigId { get; set; }

        /// <summary>
        /// EquipmentModel is not nullable, so an instance that never had it set reads the enum's
        /// zero-valued member rather than null.
        /// </summary>
        [Field("NU_MODELO_EQUIPAMENTO")]
        [DataMember]
        public EquipmentModelTypeEnum EquipmentModel { get; set; }

        /// <summary>
        /// Hardware is a [DataMember] like the rest, so it is serialized, but it is the only
        /// property without a [Field] name.
        /// </summary>
        [DataMember]
        public ProtocolTypeEnum Hardware { get; set; }

        /// <summary>
        /// ActuationTime is decimal, so a fractional value such as 1.5 is kept exactly, whereas the
        /// int OperationTimeout below can only hold whole numbers; this class fixes no unit for
        /// either.
        /// </summary>
        [Field("VL_TEMPO_ACIONAMENTO")]
        [DataMember]
        public decimal ActuationTime { get; set; }

        [Field("VL_TIMEOUT")]
        [DataMember]
        public int OperationTimeout { get; set; }

        /// <summary>
        /// Entrance and exit batch access share one enum type but are independent settings, and
        /// BatchAccessMode below uses the same enum; each can be null on its own.
        /// </summary>
        [Field("TP_LIBERACAO_ENTRADA")]
        [DataMember]
        public BatchAccessTypeEnum? EntranceBatchAccess { get; set; }

        [Field("TP_LIBERACAO_SAIDA")]
        [DataMember]
        public BatchAccessTypeEnum? ExitBatchAccess { get; set; }

        [Field("TP_SENTIDO_GIRO")]
        [DataMember]
        public EntranceDirectionTypeEnum? EntranceDirectionType { get; set; }

        [Field("QT_DIGITOS_CREDENCIAL")]
        [DataMember]
        public int MaxDigitCount { get; set; }

        [Field("TP_MODULO_BIOMETRICO")]
        [DataMember]
        public BiometricModuleTypeEnum? BiometricModule { get; set; }

        [Field("TP_MODULO_FACIAL")]
        [DataMember]
        public FacialModuleTypeEnum? FacialModule { get; set; }

        [Field("TP_MODO_BATCH")]
        [DataMember]
        public BatchAccessTypeEnum? BatchAccessMode { get; set; }

        /// <summary>
        /// EquipmentOperationType, CheckerType, TechnologyType, CommunicationType and
        /// ConditionDeactivationType are non-nullable enums, so each always holds some member, the
        /// zero-valued one when never assigned.
        /// </summary>
        [Field("TP_FUNCIONAMENTO")]
        [DataMember]
        public EquipmentOperationTypeEnum EquipmentOperationType { get; set; }

        [Field("TP_MODO_OPERACAO")]
        [DataMember]
        public EquipmentModeTypeEnum? EquipmentModeType { get; set; }

        [Field("TP_CHECAGEM_DIGITO")]
        [DataMember]
        public CheckerTypeEnum CheckerType { get; set; }

        [Field("TP_SEGUNDO_RELE")]
        [DataMember]
        public SecondRelayTypeEnum? SecondRelayType { get; set; }

        [Field("FL_SINALIZA_INTRUSAO")]
        [DataMember]
        public bool IntrusionSignallingEnabled { get; set; }

        [Field("NU_PERSONALIZACAO_CRACHA")]
        [DataMember]
        public int ClientCode { get; set; }

        [Field("FL_VERSAO_CRACHA")]
        [DataMember]
        public bool CredentialVersionEnabled { get; set; }

        [Field("FL_SINCRONIZA_DATA_HORA")]
        [DataMember]
        public bool SyncDateTime { get; set; }

        [Field("TP_TECNOLOGIA")]
        [DataMember]
        public TechnologyTypeEnum TechnologyType { get; set; }

        [Field("TP_CONFIG_COMUNICACAO")]
        [DataMember]
        public CommunicationTypeEnum CommunicationType { get; set; }

        [Field("QT_FUNCOES")]
        [DataMember]
        public int FunctionCount { get; set; }

        /// <summary>
        /// PortBaudRate and PollingTime are nullable ints, so null records that no value is
        /// configured, which differs from 0.
        /// </summary>
        [Field("VL_VELOCIDADE_PORTA")]
        [DataMember]
        public int? PortBaudRate { get; set; }

        [Field("NU_TEMPO_POLLING")]
        [DataMember]
        public int? PollingTime { get; set; }

        /// <summary>
        /// Unlike GroupId and the other integer keys above, this key is nullable, so it can be left
        /// empty.
        /// </summary>
        [Field("CD_EQUIPAMENTO_CONTROLADOR")]
        [DataMember]
        public int? ControllerEquipmentId { get; set; }

        /// <summary>
        /// OrganizationalStructureId is a long while every other key here is an int, so code
        /// copying it must not narrow it to int or large values will overflow.
        /// </summary>
        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        [DataMember]
        public long OrganizationalStructureId { get; set; }

        [Field("TP_CONDICAO_DESATIVACAO")]
        [DataMember]
        public ConditionDeactivationTypeEnum ConditionDeactivationType { get; set; }

        /// <summary>
        /// EncryptionType and the two vector and checksum pairs after it are separate values;
        /// nothing in this class checks that the pairs are filled when a type is set.
        /// </summary>
        [Field("TP_CRIPTOGRAFIA")]
        [DataMember]
        public EncryptionTypeEnum? EncryptionType { get; set; }

        /// <summary>
        /// The encryption vectors and checksums are virtual, as are ModelRep and the printer
        /// settings, so a derived class can override how they are read or written.
        /// </summary>
        [Field("TX_CRIPTOGRAFIA_VETOR1")]
        [DataMember]
        public virtual string EncryptionVector1 { get; set; }

        [Field("VL_CRIPTOGRAFIA_VERIF1")]
        [DataMember]
        public virtual short? EncryptionChecksum1 { get; set; }

        [Field("TX_CRIPTOGRAFIA_VETOR2")]
        [DataMember]
        public virtual string EncryptionVector2 { get; set; }

        [Field("VL_CRIPTOGRAFIA_VERIF2")]
        [DataMember]
        public virtual short? EncryptionChecksum2 { get; set; }

        /// <summary>
        /// The sensor, actuation request, Burla and access-not-completed inputs each get an
        /// InputNumberType? number, a QuiescentSignalType? signal and an int debounce; the sensor
        /// and actuation request groups also carry their own input-type enum.
        /// </summary>
        [Field("NU_SENSOR_ENTRADA")]
        [DataMember]
        public InputNumberType? SensorEntryNumber { get; set; }

        [Field("TP_SENSOR_ENTRADA")]
        [DataMember]
        public SensorInputType? SensorType { get; set; }

        [Field("TP_SENSOR_SINAL")]
        [DataMember]
        public QuiescentSignalType? SensorQuiescentSignal { get; set; }

        [Field("NU_SENSOR_TIMEOUT")]
        [DataMember]
        public int SensorTimeout { get; set; }

        [Field("FL_SENSOR_INTRUSAO")]
        [DataMember]
        public bool IsSensorSignalingIntrusion { get; set; }

        [Field("NU_SENSOR_DEBOUNCE")]
        [DataMember]
        public int SensorDebounce { get; set; }

        [Field("NU_ACIONAMENTO_ENTRADA")]
        [DataMember]
        public InputNumberType? ActuationRequestEntryNumber { get; set; }

        [Field("TP_ACIONAMENTO_ENTRADA")]
        [DataMember]
        public ActuationInputType? ActuationRequestType { get; set; }

        [Field("TP_ACIONAMENTO_SINAL")]
        [DataMember]
        public QuiescentSignalType? ActuationRequestQuiescentSignal { get; set; }

        [Field("NU_ACIONAMENTO_DEBOUNCE")]
        [DataMember]
        public int ActuationRequestDebounce { get; set; }

        [Field("NU_BURLA_ENTRADA")]
        [DataMember]
        public InputNumberType? BurlaEntryNumber { get; set; }

        [Field("TP_BURLA_SINAL")]
        [DataMember]
        public QuiescentSignalType? BurlaQuiescentSignal { get; set; }

        [Field("NU_BURLA_DEBOUNCE")]
        [DataMember]
        public int BurlaDebounce { get; set; }

        [Field("NU_AC_NAO_CONC_SINAL")]
        [DataMember]
        public InputNumberType? AccessNotCompletedEntryNumber { get; set; }

        [Field("TP_AC_NAO_CONC_SINAL")]
        [DataMember]
        public QuiescentSignalType? AccessNotCompletedQuiescentSignal { get; set; }

        [Field("NU_AC_NAO_CONC_DEBOUNCE")]
        [DataMember]
        public int AccessNotCompletedDebounce { get; set; }

        /// <summary>
        /// The output side uses ExitNumberType instead of InputNumberType, paired with its own
        /// quiescent signal and an int pulse time.
        /// </summary>
        [Field("NU_SAIDA")]
        [DataMember]
        public ExitNumberType? ActuationExitNumber { get; set; }

        [Field("TP_NIVEL_SAIDA")]
        [DataMember]
        public QuiescentSignalType? ActuationExitQuiescentSignal { get; set; }

        [Field("VL_TEMPO_PULSO")]
        [DataMember]
        public int ActuationPulseTime { get; set; }

        [Field("FL_ACIONAMENTO_SAIDA")]
        [DataMember]
        public bool IsAllowedContinuousActuation { get; set; }

        [Field("FL_BLOQUEIA_REVISTA")]
        [DataMember]
        public bool IsBlockedAfterRansack { get; set; }

        [Field("FL_ACESSO_TECLADO")]
        [DataMember]
        public bool IsAccessiblebyKeyboard { get; set; }

        [Field("FL_LEITURA_PORTA_ABERTA")]
        [DataMember]
        public bool IsReadingOpenedDoorEnabled { get; set; }

        [Field("TP_SENTIDO_ACESSO")]
        [DataMember]
        public AccessDirectionType? AccessDirection { get; set; }

        [Field("FL_HABILITA_BIOMETRIA")]
        [DataMember]
        public bool HasBiometricOneToMany { get; set; }

        [Field("NU_NIVEL_SEGURANCA")]
        [DataMember]
        public int SecurityLevelSensor { get; set; }

        [Field("NU_TENTATIVA")]
        [DataMember]
        public int NumAttemptsOfFingerprint { get; set; }

        /// <summary>
        /// BatchModeInList and BatchModeNotInList use two different enum types, so a value cannot
        /// be copied from one to the other without a conversion.
        /// </summary>
        [Field("TP_BATCH_DENTRO_LISTA")]
        [DataMember]
        public BatchModeInListType? BatchModeInList { get; set; }

        [Field("TP_BATCH_FORA_LISTA")]
        [DataMember]
        public BatchModeNotInListType? BatchModeNotInList { get; set; }

        [Field("TP_PERSONALIZACAO")]
        [DataMember]
        public CardCustomizationType? CardCustomization { get; set; }

        [Field("TP_POSICAO")]
        [DataMember]
        public PositionReadingTypeEnum? PositionReading { get; set; }

        [Field("FL_PARIDADE_LEITURA")]
        [DataMember]
        public bool HasWiegandParityReading { get; set; }

        [Field("NU_PERSONALIZACAO")]
        [DataMember]
        public int Customization2Of5MaxDigitCount { get; set; }

        [Field("NM_ARQUIVO_CFG")]
        [DataMember]
        public string CfgFileName { get; set; }

        [Field("TP_AUTENTICACAO")]
        [DataMember]
        public EquipmentAuthenticationEnumBio AuthenticationType { get; set; }

        /// <summary>
        /// Printer settings are both nullable and virtual; null leaves each one unset,
        /// independently of the others.
        /// </summary>
        [Field("TP_AVANCO_IMPRESSORA")]
        [DataMember]
        public virtual PrinterProgressTypeEnum? PrinterProgressType { get; set; }

        [Field("TP_CORTE_IMPRESSORA")]
        [DataMember]
        public virtual PrinterCutTypeEnum? PrinterCutType { get; set; }

        [Field("TP_ENERGIA_IMPRESSORA")]
        [DataMember]
        public virtual EnergyPrinterTypeEnum? EnergyPrinterType { get; set; }

        [Field("NU_TAMANHO_BOBINA")]
        [DataMember]
        public virtual int? BobbinSize { get; set; }

        [Field("VL_TEMPO_COLETA")]
        [DataMember]
        public int? TimeOfCollectRecordsAndFace { get; set; }

        [Field("TP_IDIOMA")]
        [DataMember]
        public LanguageTypeEnum? LanguageFacial { get; set; }

        [Field("VL_VOLUME")]
        [DataMember]
        public int? Volume { get; set; }

        [Field("TP_CONFIGURACAO_FOTO")]
        [DataMember]
        public CapturePhotoModeFacialType? CapturePhotoModeFacial { get; set; }

        [Field("TP_MODO_VERIFICACAO")]
        [DataMember]
        public VerificationModeTypeEnum? VerificationModeFacial { get; set; }

        [Field("VL_ALERTA_LOG_VERIFICACAO")]
        [DataMember]
        public int? AlertLogVerificationValue { get; set; }

        [Field("VL_ALERTA_LOG_SISTEMA")]
        [DataMember]
        public int? AlertLogSystemValue { get; set; }

        [Field("VL_TEMPO_PORTA_ABERTA")]
        [DataMember]
        public int? TimeOpenDoorValue { get; set; }

        [Field("TP_SENSOR_PORTA")]
        [DataMember]
        public SensorFacialType? SensorFacial { get; set; }

        [Field("TP_ASSISTIR_INTERFERENCIA")]
        [DataMember]
        public bool WatchInterference { get; set; }

        [Field("VL_TEMPO_REVERIFICACAO")]
        [DataMember]
        public int? TimeRecheckingValue { get; set; }

        [Field("TP_TIPO_SINAL_SAIDA")]
        [DataMember]
        public OutputSignalTypeEnum? OutputSignal { get; set; }

        [Field("VL_HIBERNAR_DEPOIS_DE")]
        [DataMember]
        public int? HibernateAfter { get; set; }

        /// <summary>
        /// Cpf, KeyRSA and Exponent are plain strings; this class checks neither their format nor
        /// their length.
        /// </summary>
        [Field("NU_CPF")]
        [DataMember]
        public string Cpf { get; set; }

        [Field("DS_CHAVE_RSA")]
        [DataMember]
        public string KeyRSA { get; set; }

        [Field("DS_EXPOENTE")]
        [DataMember]
        public string Exponent { get; set; }

        [Field("FL_HABILITA_BIOMETRIA180G")]
        [DataMember]
        public bool EnabledBiometry180Graus { get; set; }

        /// <summary>
        /// CameraUser, CameraPassword, CameraUrl and the LPR user and password are all [DataMember]
        /// strings, so they are written out whenever an instance is serialized.
        /// </summary>
        [Field("TX_CAMERA_USUARIO")]
        [DataMember]
        public string CameraUser { get; set; }

        [Field("TX_CAMERA_SENHA")]
        [DataMember]
        public string CameraPassword { get; set; }

        [Field("TX_CAMERA_URL")]
        [DataMember]
        public string CameraUrl { get; set; }

        [Field("NU_CAMERA_PORTA")]
        [DataMember]
        public int? CameraPort { get; set; }

        /// <summary>
        /// PercentageMinConfidence is an int with no range enforced here, so values outside 0 to
        /// 100 are not rejected by this class.
        /// </summary>
        [Field("NU_PORCENTAGEM_CONF")]
        [DataMember]
        public int PercentageMinConfidence { get; set; }

        /// <summary>
        /// Door4ToDoor2 and ReanderTwoWay are bool?, so each has three states: true, false, or null
        /// when not set.
        /// </summary>
        [Field("FL_4PORTASVIRA2")]
        [DataMember]
        public bool? Door4ToDoor2 { get; set; }

        [Field("TP_SENTIDOLEITORES")]
        [DataMember]
        public bool? ReanderTwoWay { get; set; }

        /// <summary>
        /// AntiPassBackRule, InterLock and the two linked-equipment values are nullable ints rather
        /// than enums, so no type restricts which numbers they may hold.
        /// </summary>
        [Field("TP_REENTRADA")]
        [DataMember]
        public int? AntiPassBackRule { get; set; }

        [Field("TP_INTERTRAVAMENTO")]
        [DataMember]
        public int? InterLock { get; set; }

        [Field("TP_EQUIP_VINCULADO_ENTRADA")]
        [DataMember]
        public int? EquipLinkedEntrance { get; set; }

        [Field("TP_EQUIP_VINCULADO_SAIDA")]
        [DataMember]
        public int? EquipLinkedExit { get; set; }

        [Field("TX_USUARIO_CAMERA_LPR")]
        [DataMember]
        public string UserCameraLPR { get; set; }

        [Field("TX_SENHA_CAMERA_LPR")]
        [DataMember]
        public string PasswordCameraLPR { get; set; }

        [Field("NU_FUSO_HORARIO")]
        [DataMember]
        public int? TimeZoneGmt { get; set; }

        /// <summary>
        /// Keyboard and card reading each have their own enable flag, code-type enum and
        /// authentication enum, so the two reading paths are configured independently.
        /// </summary>
        [Field("FL_LEITURA_TECLADO_HABILITADA")]
        [DataMember]
        public bool KeyboardEnabled { get; set; }

        [Field("FL_LEITURA_CARTAO_HABILITADA")]
        [DataMember]
        public bool CardEnabled { get; set; }

        [Field("TP_CODIGO_TECLADO")]
        [DataMember]
        public TypeOfAccessRoadEnum? KeyboardCodeUsed { get; set; }

        [Field("TP_CODIGO_CARTAO")]
        [DataMember]
        public TypeOfAccessRoadEnum? CardCodeUsed { get; set; }

        [Field("TP_AUTENTICACAO_TECLADO")]
        [DataMember]
        public AuthenticationTypeEnum? KeyboardAuthenticationType { get; set; }

        [Field("TP_AUTENTICACAO_CARTAO")]
        [DataMember]
        public AuthenticationTypeEnum? CardAuthenticationType { get; set; }

        [Field("CD_COMPORTAMENTO")]
        [DataMember]
        public BehaviorTypeEnum? Behavior { get; set; }

        /// <summary>
        /// SecurityLevelVisica is an int kept separate from SecurityLevelSensor above; setting one
        /// does not change the other.
        /// </summary>
        [Field("NU_NIVEL_SEGURANCA_FACIAL")]
        [DataMember]
        public int SecurityLevelVisica { get; set; }

        [Field("FL_MODEL_REP")]
        [DataMember]
        public virtual string ModelRep { get; set; }

        [Field("FL_COMUNICACAO_HABILITADA")]
        [DataMember]
        public bool IsEnabledCommunication { get; set; }

        [Field("FL_IXVERENCAO_SEMPARAR")]
        [DataMember]
        public bool IsParticipeWithoutStop { get; set; }

        /// <summary>
        /// The explicit nulls give the same state these nullable properties already have by
        /// default. DataContractSerializer does not run this constructor, so on deserialized
        /// instances these six values come only from the payload, or stay null when it omits them.
        /// </summary>
        public Equipment()
        {
            Actuation = null;
            EntranceBatchAccess = null;
            ExitBatchAccess = null;
            EntranceDirectionType = null;
            BatchAccessMode = null;
            SecondRelayType = null;
        }

    }
}
