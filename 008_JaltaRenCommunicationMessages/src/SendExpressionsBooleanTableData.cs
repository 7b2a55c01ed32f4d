/*
 * Holds a boolean expression table entry to send: a code, the expression type fixed at
 * construction, and its list of terms. Both setters enforce limits, and the term check compares
 * terms against the current code, so Code has to be assigned before TermsList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
	/// <summary>
	/// Classe do tipo SendExpressionsBooleanTableData que herda IMessageData
	/// </summary>
	public class SendExpressionsBooleanTableData : IMessageData
    {
		private int code;
		private List<TermsVO> termsList;

		public int Code
		{
			get => code; 
			set
			{
				// Accepts 0 through 99 inclusive, so -1 or 100 throws.
				if (value < 0 || value > 99)
				{
					throw new ArgumentOutOfRangeException();
				}

				code = value;
			}
		}

		public ExpressionsBooleanTypeEnum ExpressionsBooleanType { get; private set; }
		public List<TermsVO> TermsList
		{
			get => termsList; 
			set
			{
				// And, Or, Xnor, MofN and Equals need 2 to 8 terms, and Not needs exactly 1; any
				// other expression type skips the count check.
				switch (ExpressionsBooleanType)
				{
					case ExpressionsBooleanTypeEnum.And:
					case ExpressionsBooleanTypeEnum.Or:
					case ExpressionsBooleanTypeEnum.Xnor:
					case ExpressionsBooleanTypeEnum.MofN:
					case ExpressionsBooleanTypeEnum.Equals:
						if (value == null || (value.Count() < 2 || value.Count() > 8))
						{
							throw new ArgumentOutOfRangeException();
						}
						break;
					case ExpressionsBooleanTypeEnum.Not:
						if (value == null || value.Count() != 1)
						{
							throw new ArgumentOutOfRangeException();
						}
						break;
				}

				// Rejects any Expression term whose code is not below this entry's code. With Code
				// 5, a term with code 4 passes and one with code 5 throws.
				var repeatedTermsList = value.Where(x => x.TermType == TermTypeEnum.Expression && x.Code >= code);
				if (repeatedTermsList != null && repeatedTermsList.Count() > 0)
				{
				    throw new ArgumentOutOfRangeException();
                }

				termsList = value;
			}
		}
       
        /// <summary>
        /// Construtor da classe SendExpressionsBooleanTableData.
        /// </summary>
        /// <param name="expressionsBooleanType">Tipo da expressão booleana.</param>
        public SendExpressionsBooleanTableData(ExpressionsBooleanTypeEnum expressionsBooleanType)
        {
			// Assigns the field directly, so the starting empty list bypasses the setter's checks.
			termsList = new List<TermsVO>();
            ExpressionsBooleanType = expressionsBooleanType;
        }
    }
}
