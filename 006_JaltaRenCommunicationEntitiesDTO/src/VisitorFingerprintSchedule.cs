namespace JaltaRen.Communication.Entities.DTO
{
    using JaltaRen.SharedTypes.Enums;

    /// <summary>
    /// Agenda de sincronismo de digital para visitante
    /// </summary>
    public class VisitorFingerprintSchedule : BaseEntity
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public VisitorFingerprintSchedule() : base()
        {
        }

        /// <summary>
        /// Identificador do visitante
        /// </summary>
        [Field("CD_VISITANTE")]
        public long VisitorId { get; set; }

        /// <summary>
        /// Tipo de módulo biométrico
        /// </summary>
        [Field("TP_MODULO_BIOMETRICO")]
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        /// <summary>
        /// Identificador do equipamento
        /// </summary>
        [Field("CD_EQUIPAMENTO")]
        public int EquipmentId { get; set; }

        /// <summary>
        /// Identificador se o comando foi enviado
        /// </summary>
        [Field("FL_ENVIADO")]
        public bool CommandSent { get; set; }
    }
}
