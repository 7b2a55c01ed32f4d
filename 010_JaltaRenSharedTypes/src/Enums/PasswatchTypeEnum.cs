using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Tipo de senhas para
	/// Liberado, Normal, ultima
	/// </summary>
	[DataContract]
	public enum PasswatchTypeEnum
	{
		/// <summary>
		/// Every member is an EnumMember, so renaming one changes what goes over the wire.
		/// </summary>
		[EnumMember]
		AccessGranted = 1,
		[EnumMember]
		AccessNotGranted = 2,
		[EnumMember]
		AccessGrantedWithRestrictions = 3,
		[EnumMember]
		AccessGrantedInBatch = 4
	}
}
