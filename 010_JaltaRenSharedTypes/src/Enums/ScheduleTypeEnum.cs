/*
 * Schedule target, either the access log as the zero default or Rep.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum ScheduleTypeEnum
	{
		AccessLog = 0,
		Rep = 1
	}
}
