/*
 * Three base values 0, 100 and 200 with aliases: UseConditions equals Input, AvailableConsult
 * equals Output and LicenseAgreements equals Expression.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum TermTypeEnum
	{
		Input = 0,
		Output = 100,
		Expression = 200,
		AvailableConsult = Output,
		LicenseAgreements = Expression,
		UseConditions = Input
	}
}
