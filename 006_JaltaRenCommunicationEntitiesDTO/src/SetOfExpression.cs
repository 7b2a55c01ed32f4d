/*
 * A named set of expressions, holding an id and its description, each paired with a named field.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class SetOfExpression : BaseEntity
    {
        [Field("CD_CONJUNTO_EXPRESSAO")]
        public int Id { get; set; }

        [Field("DS_CONJUNTO_EXPRESSAO")]
        public string SetOfExpressionDescription { get; set; }
    }
}
