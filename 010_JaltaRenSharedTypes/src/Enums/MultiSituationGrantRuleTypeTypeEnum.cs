/*
 * Data-contract enum of two grant modes; the default value 0 is SatisfyAll.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum MultiSituationGrantRuleTypeTypeEnum
    {
        SatisfyAll = 0,
        SatisfyOneOrMore = 1
    }
}
