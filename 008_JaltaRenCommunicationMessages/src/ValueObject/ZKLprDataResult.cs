/*
 * Plate reading whose date and hour, plate and camera name are all unparsed strings.
 */
namespace JaltaRen.Communication.Messages.ValueObject
{
    public class ZKLprDataResult
    {
        public string DateHour { get; set; }
        public string Plate { get; set; }
        public string CamName { get; set; }
    }
}
