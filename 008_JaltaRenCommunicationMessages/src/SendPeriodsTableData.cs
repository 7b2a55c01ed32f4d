/*
 * Holds a period table entry: a code, the table type given to the constructor, a start date and a
 * list of daily schedule codes. The list setter validates by the type stored in the private field.
 * Until the list is set it stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendPeriodsTableData que herda IMessageData 
    /// </summary>
    public class SendPeriodsTableData : IMessageData
    {
		private int code;
		private PeriodTableTypeEnum periodTableType;
		private List<int> codeDailySchedulesList;

		public int Code
        {
			get => code;
			set
			{
				if (value < 0 || value > 255)
				{
					throw new ArgumentOutOfRangeException();
				}

				code = value;
			}
		}

		/// <summary>
		/// The private setter discards its value, so the type is always the one passed to the
		/// constructor.
		/// </summary>
		public PeriodTableTypeEnum PeriodTableType { get => periodTableType; private set { } }
		public DateTime DateTimeBeginOfPeriod { get; set; }
		public List<int> CodeDailySchedulesList
        {
			get => codeDailySchedulesList;
			set
			{
				// Weekly needs exactly 8 codes, Monthly exactly 31, and DateTime between 2 and 60;
				// any other table type skips validation.
				switch (periodTableType)
				{
					case PeriodTableTypeEnum.Weekly:
						if (!isValidCodeDailySchedulesList(value, 8))
						{
							throw new ArgumentOutOfRangeException();
						}
						break;

					case PeriodTableTypeEnum.Monthly:
						if (!isValidCodeDailySchedulesList(value, 31))
						{
							throw new ArgumentOutOfRangeException();
						}
						break;

					case PeriodTableTypeEnum.DateTime:
						if (!isValidCodeDailySchedulesList(value, 0) || value.Count < 2 || value.Count > 60)
						{
							throw new ArgumentOutOfRangeException();
						}
						break;
				}

				codeDailySchedulesList = value;
			}
        }

        /// <summary>
        /// Construtor da classe SendPeriodsTableData.
        /// </summary>
        /// <param name="period">Tipo da Tabela de Período: Semanal, Mensal ou DataHora.</param>
        public SendPeriodsTableData(PeriodTableTypeEnum period)
        {
			periodTableType = period;
        }

		/// <summary>
		/// Returns false for a null or empty list, for any code outside 0–255, or for a count
		/// different from listCountPermited. A listCountPermited of 0 allows any count.
		/// </summary>
		private bool isValidCodeDailySchedulesList(List<int> list, int listCountPermited)
		{
			if (list == null)
			{
				return false;
			}

			if (list.Count() == 0)
            {
				return false;
            }

			if (list.Where(x => x < 0 || x > 255).Count() > 0)
			{
				return false;
			}

			if (listCountPermited != 0 && list.Count != listCountPermited)
			{
				return false;
			}

			return true;
		}
    }
}
