/*
 * Term whose type is fixed at construction and whose code must lie in that type's range from
 * Constants; CodeForTable merges type and code into one number with a separate hundred-block per
 * type.
 */
using System;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{

	public class TermsVO
	{
		#region Constructor

		public TermsVO(TermTypeEnum termType)
		{
			this.TermType = termType;
		}

		#endregion

		#region GET, SET

		public TermTypeEnum TermType { get; private set; }

		private int code;
		public int Code { 
			get
			{
				return this.code;
			}
			// Checks the range for TermType before storing, so an out-of-range value throws
			// ArgumentOutOfRangeException and keeps the old code; any other TermType skips the
			// check.
			set
			{
				switch (this.TermType)
				{
					case TermTypeEnum.UseConditions:
						if (value < Constants.UseConditionsCodeMinValue || value > Constants.UseConditionsCodeMaxValue)
							throw new ArgumentOutOfRangeException();
						break;
					case TermTypeEnum.AvailableConsult:
						if (value < Constants.AvailableConsultCodeMinValue || value > Constants.AvailableConsultCodeMaxValue)
							throw new ArgumentOutOfRangeException();
						break;
					case TermTypeEnum.LicenseAgreements:
						if (value < Constants.LicenseAgreementsCodeMinValue || value > Constants.LicenseAgreementsCodeMaxValue)
							throw new ArgumentOutOfRangeException();
						break;
				}
				this.code = value;
			}
		}

		/// <summary>
		/// UseConditions keeps the code, AvailableConsult adds 100 and LicenseAgreements 200, so
		/// code 3 gives 3, 103 or 203; any other type yields 0.
		/// </summary>
		public int CodeForTable { 
			get
			{
				int result = 0;
				if (this.TermType == TermTypeEnum.UseConditions)
				{
					result = this.Code;
				} else if (this.TermType == TermTypeEnum.AvailableConsult)
				{
					result = (this.Code + 100);
				}
				else if (this.TermType == TermTypeEnum.LicenseAgreements)
				{
					result = (this.Code + 200);
				}
				return result;
			}
			private set { }
		}

		#endregion 
	}
}
