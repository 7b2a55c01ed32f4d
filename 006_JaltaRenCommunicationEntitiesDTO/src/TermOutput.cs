/*
 * A term tying an expression to one digital output type, with its own id, each paired with a named
 * field.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TermOutput : BaseEntity
    {
        [Field("CD_TERMO_SAIDA")]
        public int Id { get; set; }

        [Field("CD_EXPRESSAO")]
        public int ExpressionId { get; set; }

        [Field("TP_SAIDA_DIGITAL")]
        public OutputTypeEnum OutputType { get; set; }
    }
}
