using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade que representa o tipo de leitura do formato
    /// </summary>
    [DataContract()]
    public class FormatReadingType : BaseEntity
    {
        /// <summary>
        /// Identificador
        /// </summary>
        [Field("CD_FORMATO_LEITURA")]
        [DataMember()]
        public int Id { get; set; }

        /// <summary>
        /// Tipo da leitura do formato
        /// </summary>
        [Field("TP_FORMATO")]
        [DataMember()]
        public FormatReadingTypeEnum? FormatReadingTypeEnum { get; set; }

        /// <summary>
        /// Padrão do formato
        /// </summary>
        [Field("VL_FORMATO")]
        [DataMember()]
        public string FormatReadingPattern { get; set; }

        /// <summary>
        /// Tipo da leitura da matrícula
        /// </summary>
        [Field("TP_LEITURA_MATRICULA")]
        [DataMember()]
        public FormatReadingRegistrationNumberType? FormatReadingRegistrationNumberType { get; set; }

        /// <summary>
        /// Tipo do padrão de Wiegand37
        /// </summary>
        [Field("TP_PADRAO_WIEGAND37")]
        [DataMember()]
        public PatternWiegand37TypeEnum? PatternWiegand37 { get; set; }
    }
}
