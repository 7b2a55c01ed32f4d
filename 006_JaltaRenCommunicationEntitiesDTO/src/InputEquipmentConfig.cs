using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Configuração de entrada do equipamento
    /// </summary>
    public class InputEquipmentConfig : BaseEntity
    {

        #region [Properties]

        /// <summary>
        /// Código da configuração do equipamento
        /// </summary>
        [Field("CD_CONFIG_EQUIPAMENTO")]
        public int EquipmentConfigId { get; set; }

        /// <summary>
        /// Tipo de entrada digital
        /// </summary>
        [Field("TP_ENTRADA_DIGITAL")]
        public InputTypeEnum InputType { get; set; }

        /// <summary>
        /// Habilitado
        /// </summary>
        [Field("FL_HABILITADO")]
        public bool Enable { get; set; }

        /// <summary>
        /// Descrição
        /// </summary>
        [Field("DS_ENTRADA")]
        public string InputDescription { get; set; }

        /// <summary>
        /// Nível de sinal repouso
        /// </summary>
        [Field("TP_NIVEL_SINAL_REPOUSO")]
        public QuiescentSignalType? QuiescentSignal { get; set; }

        /// <summary>
        /// Debounce
        /// </summary>
        [Field("NU_DEBOUNCE")]
        public int? Debounce { get; set; }

        #endregion
    }
}
