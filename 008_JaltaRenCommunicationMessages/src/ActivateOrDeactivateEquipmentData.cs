/*
 * Payload that sets equipment activation and controlled access, with an optional alternative
 * command string.
 */
namespace JaltaRen.Communication.Messages
{
    public class ActivateOrDeactivateEquipmentData : IMessageData
    {        
        public bool Activated { get; set; }

        public bool ControlledAccess { get; set; }

        public string AlternativeCommand { get; set; }
    }
}
