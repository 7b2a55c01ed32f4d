/*
 * Carries a manager id with a command status and an optional result. EnumDataType checks that each
 * set value is a defined enum member when the object is validated.
 */
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class ManagerCommandDTO
    {
        public int ManagerId { get; set; }

        [EnumDataType(typeof(CommandStatusEnum))]
        public CommandStatusEnum CommandStatus { get; set; }

        [EnumDataType(typeof(CommandResultStatusEnum))]
        public CommandResultStatusEnum? CommandResult { get; set; }
    }
}
