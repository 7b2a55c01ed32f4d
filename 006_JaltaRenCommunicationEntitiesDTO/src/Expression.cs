using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Classe para expressões
    /// </summary>
    public class Expression : BaseEntity
    {
        /// <summary>
        /// Código da expressão
        /// </summary>
        [Field("CD_EXPRESSAO")]
        public int Id { get; set; }

        /// <summary>
        /// Código do conjunto de expressões
        /// </summary>
        [Field("CD_CONJUNTO_EXPRESSAO")]
        public int SetOfExpressionId { get; set; }

        /// <summary>
        /// Cricrição da expressão
        /// </summary>
        [Field("DS_EXPRESSAO")]
        public string ExpressionDescription { get; set; }

        /// <summary>
        /// Valor lógico (booleano) da expressão
        /// </summary>
        [Field("TP_OPERADOR")]
        public ExpressionsBooleanTypeEnum ExpressionsBooleanType { get; set; }

        /// <summary>
        /// Posição da expressão
        /// </summary>
        [Field("NU_POS")]
        public int ExpressionIndex { get; set; }
    }
}
