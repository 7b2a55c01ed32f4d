/*
 * Adds no members to EndAccessData, only an explicit empty constructor.
 */
namespace JaltaRen.Communication.Messages
{
    public class EndAccessExtendedData : EndAccessData
    {
        public EndAccessExtendedData()
        {
        }
    }
}
