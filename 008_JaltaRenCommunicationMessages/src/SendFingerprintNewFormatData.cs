/*
 * Adds a template format type and a template quantity type to the inherited fingerprint data.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
	public class SendFingerprintNewFormatData : SendFingerprintData
	{
		public TemplateBiometricFormatTypeEnum	TemplateBiometricFormatType		{ get; set; }
		public QuantityTemplateBiometricTypeEnum QuantityTemplateBiometricType	{ get; set; }
	}
}
