/*
 * A term tying an expression to one digital input type, with its own id, each paired with a named
 * field.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TermInput : BaseEntity
    {
        [Field("CD_TERMO_ENTRADA")]
        public int Id { get; set; }

        [Field("CD_EXPRESSAO")]
        public int ExpressionId { get; set; }

        [Field("TP_ENTRADA_DIGITAL")]
        public InputTypeEnum InputType { get; set; }
    }
}
