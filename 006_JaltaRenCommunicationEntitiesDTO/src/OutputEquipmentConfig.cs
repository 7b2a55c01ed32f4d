using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Configuração de saida do equipamento
    /// </summary>
    public class OutputEquipmentConfig : BaseEntity
    {
        #region [Properties]
        
        /// <summary>
        /// Código da configuração do equipamento
        /// </summary>
        [Field("CD_CONFIG_EQUIPAMENTO")]
        public int EquipmentConfigId { get; set; }

        /// <summary>
        /// Tipo de saída digital
        /// </summary>
        [Field("TP_SAIDA_DIGITAL")]
        public OutputTypeEnum OutputType { get; set; }

        /// <summary>
        /// Habilitado
        /// </summary>
        [Field("FL_HABILITADO")]
        public bool Enable { get; set; }

        /// <summary>
        /// Descrição
        /// </summary>
        [Field("DS_SAIDA")]
        public string OutputDescription { get; set; }

        /// <summary>
        /// Tipo do comportamento de saída
        /// </summary>
        [Field("TP_COMPORTAMENTO_SAIDA")]
        public BehaviorOutputTypeEnum? BehaviorOutputType { get; set; }

        /// <summary>
        /// Tipo do pulso
        /// </summary>
        [Field("TP_PULSO")]
        public PulseTypeEnum? PulseType { get; set; }

        /// <summary>
        /// Tipo da transição que inicia o pulso
        /// </summary>
        [Field("TP_TRANSICAO_INICIA_PULSO")]
        public TransitionTypeEnum? TransitionType { get; set; }

        /// <summary>
        /// Tipo de reset da duração do pulso
        /// </summary>
        [Field("TP_RESET_DURACAO_PULSO")]
        public PulseDurationResetTypeEnum? PulseDurationResetType { get; set; }

        /// <summary>
        /// Duração do pulso
        /// </summary>
        [Field("NU_DURACAO_PULSO")]
        public int? PulseDuration { get; set; }

        /// <summary>
        /// Intervalo para múltipla marcação (Segundos)
        /// </summary>
        [Field("VL_INTERVALOMARCACAO")]
        public int? PunchInterTime { get; set; }

        /// <summary>
        /// Tipo de verificação
        /// </summary>
        [Field("TP_TIPOVERIFICACAO")]
        public int? VerifyMode { get; set; }

        /// <summary>
        /// Tipo do sensor de porta
        /// </summary>
        [Field("TP_TIPOSENSOR")]
        public int? DoorSensorType { get; set; }

        /// <summary>
        /// Tempo do detector (Segundos)
        /// </summary>
        [Field("VL_TEMPODETECTOR")]
        public int? DetectorTime { get; set; }

        /// <summary>
        /// Tempo do driver (Segundos)
        /// </summary>
        [Field("VL_TEMPODRIVE")]
        public int? DriverTime { get; set; }

        /// <summary>
        /// Senha de emergência
        /// </summary>
        [Field("TX_SENHAEMERGENCIA")]
        public string SupperPassWord { get; set; }

        /// <summary>
        /// Senha de coação
        /// </summary>
        [Field("TX_SENHACOACAO")]
        public string ForcePassWord { get; set; }

        /// <summary>
        /// Número do período para identificar o período do pulso intermitente
        /// </summary>
        [Field("NU_PERIODO")]
        public int? PeriodNumber { get; set; }

        #endregion
    }
}
