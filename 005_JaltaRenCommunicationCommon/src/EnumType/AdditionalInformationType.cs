/*
 * Additional-information kinds; the first five take implicit values 0 to 4, so the explicit 5
 * follows without a gap.
 */
namespace JaltaRen.Communication.Common.EnumType
{
    public enum AdditionalInformationType
    {
        Fingerprint1NRemote,
        Password,
        Credential,
        Credential1NLocal,
        DataEnteredByUser,
        ActivationTypeBiopoint = 5,
        ActivationTypeFacial = 6,
        ActivationTypeScore = 7,
        QuantificationTemplateIris = 8,
        QuantityTemplateBiometric = 9
    }
}
