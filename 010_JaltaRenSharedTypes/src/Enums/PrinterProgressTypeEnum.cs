namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Short is 0, so an unset value means the shortest progress.
	/// </summary>
	public enum PrinterProgressTypeEnum
	{
		Short = 0,
		Medium = 1,
		Long = 2
	}
}
