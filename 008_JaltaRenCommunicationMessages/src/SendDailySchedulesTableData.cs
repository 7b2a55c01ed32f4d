/*
 * One daily schedule entry: a Code checked in its setter to lie between 0 and 255, and six begin
 * and end TimeSpan pairs with no checks at all.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class SendDailySchedulesTableData : IMessageData
    {
        private int code;

        /// <summary>
        /// A value outside 0 to 255 throws ArgumentOutOfRangeException and leaves the stored code
        /// unchanged; 255 itself is accepted.
        /// </summary>
        public int Code
        {
            get
            {
                return code;
            }
            set
            {
                if (value < 0 || value > 255)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                code = value;
            }
        }

        /// <summary>
        /// Unset intervals stay at TimeSpan.Zero. Nothing checks that a begin comes before its end
        /// or that a value stays under one day.
        /// </summary>
        public TimeSpan BeginInterval1 { get; set; }

        public TimeSpan EndInterval1 { get; set; }

        public TimeSpan BeginInterval2 { get; set; }

        public TimeSpan EndInterval2 { get; set; }

        public TimeSpan BeginInterval3 { get; set; }

        public TimeSpan EndInterval3 { get; set; }

        public TimeSpan BeginInterval4 { get; set; }

        public TimeSpan EndInterval4 { get; set; }

        public TimeSpan BeginInterval5 { get; set; }

        public TimeSpan EndInterval5 { get; set; }

        public TimeSpan BeginInterval6 { get; set; }

        public TimeSpan EndInterval6 { get; set; }
    }
}
