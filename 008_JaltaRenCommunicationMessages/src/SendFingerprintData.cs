/*
 * Carries one person's biometric data for sending: string identifiers, the template as text and as
 * bytes, the module and finger types, and a face flag, none of them validated.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
	public class SendFingerprintData : IMessageData
	{
		public string Code					{ get; set; }
		public string Template				{ get; set; }
		public string DocumentNumber		{ get; set; }
		
		public BiometricModuleTypeEnum		BiometricModuleType		{ get; set; }
		public FingerprintTypeEnum			DefaultFingerprintType			{ get; set; }
		public FingerprintTypeEnum			AlternativeFingerprintType		{ get; set; }
		public bool							IsFace					{ get; set; }
		public byte[]						TemplatesInBytes		{ get; set; }
	}
}
