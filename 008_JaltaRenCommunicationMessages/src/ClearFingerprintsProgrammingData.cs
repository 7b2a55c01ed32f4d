/*
 * Clears fingerprint programming. ClearCredentials starts false and must be set to request
 * clearing of credentials as well.
 */
namespace JaltaRen.Communication.Messages
{
    public class ClearFingerprintsProgrammingData : IMessageData
    {
        public bool ClearCredentials { get; set; }

        public ClearFingerprintsProgrammingData()
        {
            ClearCredentials = false;
        }
    }
}
