/*
 * New-format fingerprint request that inherits Code and adds no members.
 */
namespace JaltaRen.Communication.Messages
{
    public class RequestFingerprintNewFormatData : RequestFingerprintData
    {
    }
}
