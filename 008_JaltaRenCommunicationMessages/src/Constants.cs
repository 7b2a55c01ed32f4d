namespace JaltaRen.Communication.Messages
{
	/// <summary>
	/// Inclusive bounds enforced by TermsVO.Code; changing them also changes the range CodeForTable
	/// can produce.
	/// </summary>
	public class Constants
	{
		public const int UseConditionsCodeMinValue = 0;
		public const int UseConditionsCodeMaxValue = 7;
		public const int AvailableConsultCodeMinValue = 0;
		public const int AvailableConsultCodeMaxValue = 3;
		public const int LicenseAgreementsCodeMinValue = 0;
		/// <summary>
		/// A maximum of 99 keeps LicenseAgreements inside 200..299 in CodeForTable.
		/// </summary>
		public const int LicenseAgreementsCodeMaxValue = 99;
		/// <summary>
		/// Date that fills the parts of a date the terminal does not send.
		/// </summary>
		public static readonly System.DateTime DefaultDateTime = new System.DateTime(1900, 1, 1);
	}
}
