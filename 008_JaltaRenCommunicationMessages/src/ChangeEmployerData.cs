/*
 * Carries the employer details to change: registration type and number, Cei, name and address, all
 * as plain settable values.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class ChangeEmployerData : IMessageData
    {
        public EmployerRegistrationType EmployerRegistrationType { get; set; }

        public string EmployerRegistrationNumber { get; set; }

        public string Cei { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }
    }
}
