/*
 * Holds one holiday entry as a code, a day and a month, each range-checked in its setter: code
 * 0–99, day 1–31, month 1–12.
 */
using System;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendHolidaysTableData que herda IMessageData 
    /// </summary>
    public class SendHolidaysTableData : IMessageData
    {
		private int code;
		public int Code
		{
			get => code;
			set
			{
				if (value < 0 || value > 99)
				{
					throw new ArgumentOutOfRangeException();
				}

				code = value;
			}
		}

		private int day;
		public int Day
		{
			get => day;
			set
			{
				// Day and month are checked separately, so day 31 is accepted together with month
				// 2.
				if (value < 1 || value > 31)
				{
					throw new ArgumentOutOfRangeException();
				}

				day = value;
			}
		}

		private int month;
		public int Month
		{
			get => month;
			set
			{
				if (value < 1 || value > 12)
				{
					throw new ArgumentOutOfRangeException();
				}

				month = value;
			}
		}
    }
}
