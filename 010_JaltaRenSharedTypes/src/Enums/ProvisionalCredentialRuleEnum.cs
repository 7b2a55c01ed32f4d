/*
 * Rules for how a provisional credential relates to the original one, numbered 1 to 3, so a
 * default 0 matches none.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.Enums
{
    public enum ProvisionalCredentialRuleEnum
    {
        PassingOriginalDisassociateProvisional = 1,
        AssociatingProvisionalPreventOriginal = 2,
        BlockPersonIfUseOriginal = 3
    }
}
