/*
 * Wrapper whose single infoplate property holds one ZKLprDataResult.
 */
namespace JaltaRen.Communication.Messages.ValueObject
{
    public class ZKLprData
    {
        public ZKLprDataResult infoplate { get; set; }
    }
}
