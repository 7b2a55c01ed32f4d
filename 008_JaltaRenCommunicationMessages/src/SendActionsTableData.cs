/*
 * One action table entry with an output type and three codes. Each code setter range-checks its
 * value, and an out-of-range value throws ArgumentOutOfRangeException while the previous value is
 * kept.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class SendActionsTableData : IMessageData
    {
        private int code;

        /// <summary>
        /// Accepts 0 to 19 inclusive: 19 is stored, while 20 or -1 throws. The default of 0 is
        /// valid.
        /// </summary>
        public int Code
        {
            get
            {
                return code;
            }
            set
            {
                if (value < 0 || value > 19)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                code = value;
            }
        }

        public OutputTypeEnum OutputType { get; set; }

        private int expressionBooleanCode;

        /// <summary>
        /// Accepts 0 to 99; a value of 100 throws before the field changes.
        /// </summary>
        public int ExpressionBooleanCode
        {
            get
            {
                return expressionBooleanCode;
            }
            set
            {
                if (value < 0 || value > 99)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                expressionBooleanCode = value;
            }
        }

        private int periodCode;

        /// <summary>
        /// Accepts 0 to 255, the range of one byte; a value of 256 throws.
        /// </summary>
        public int PeriodCode
        {
            get
            {
                return periodCode;
            }
            set
            {
                if (value < 0 || value > 255)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                periodCode = value;
            }
        }
    }
}
