/*
 * Reuses InquireAccessData unchanged under a distinct type name.
 */
namespace JaltaRen.Communication.Messages
{
    public class InquireAccessExtendedData : InquireAccessData
    {
    }
}
