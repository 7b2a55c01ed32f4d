/*
 * Links an expression to a related expression at the position given by RelatedExpressionIndex, so
 * one expression can hold several related terms, each at its own position.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TermExpression : BaseEntity
    {
        [Field("CD_TERMO_EXPRESSAO")]
        public int Id { get; set; }

        [Field("CD_EXPRESSAO")]
        public int ExpressionId { get; set; }

        [Field("CD_EXPRESSAO_RELACIONADA")]
        public int RelatedExpressionId { get; set; }

        [Field("NU_POS")]
        public int RelatedExpressionIndex { get; set; }
    }
}
