/*
 * Builds a log record of a command's outcome, either from an equipment Command with its Equipment
 * or from a ManagerCommand with its CommunicationManager. Both constructors record a
 * WaitingToRetry status as Error and pass every other status unchanged. Neither constructor sets
 * UserId, so it stays 0 until assigned.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class CommandLog
    {
        public decimal CommandId { get; set; }
        public string UserLogin { get; set; }
        public string UserIPAddress { get; set; }
        public CommandTypeEnum CommandType { get; set; }
        public int ManagerId { get; set; }
        public CommandStatusEnum CommandStatus { get; set; }
        public string ManagerDescription { get; set; }
        public int? EquipmentId { get; set; }
        public int? EquipmentNumber { get; set; }
        public string EquipmentDescription { get; set; }
        public int? ProcessedCount { get; set; }
        public int? ItemsCount { get; set; }
        public DateTime SendDateTime { get; set; }
        public int UserId { get; set; }
        public byte[] Result { get; set; }
        public string CommandSource { get; set; }

        /// <summary>
        /// Reads command and equipment without null checks, so a null for either throws
        /// NullReferenceException. ItemsCount takes the command's TotalCount, and result and
        /// commandSource are stored as passed. Example: WaitingToRetry is logged as Error, while
        /// any other status is stored as given.
        /// </summary>
        public CommandLog(Command command, Equipment equipment, CommandStatusEnum commandStatus, int managerId, string managerDescription, string userLogin, byte[] result, string commandSource)
        {
            this.CommandId = command.Id;
            this.CommandStatus = commandStatus == CommandStatusEnum.WaitingToRetry
                    ? CommandStatusEnum.Error
                    : commandStatus;
            this.CommandType = command.CommandType;
            this.EquipmentDescription = equipment.Description;
            this.EquipmentId = equipment.Id;
            this.EquipmentNumber = equipment.Number;
            this.ManagerDescription = managerDescription;
            this.ManagerId = managerId;
            this.SendDateTime = command.SendDateTime;
            this.UserIPAddress = command.UserIPAddress;
            this.UserLogin = userLogin;
            this.ItemsCount = command.TotalCount;
            this.ProcessedCount = command.ProcessedCount;
            this.Result = result;
            this.CommandSource = commandSource;
        }

        /// <summary>
        /// For manager commands, the equipment fields and both counts are set to null explicitly.
        /// Result and CommandSource stay null because this constructor takes neither, and command
        /// and manager are dereferenced without checks.
        /// </summary>
        public CommandLog(ManagerCommand command, CommunicationManager manager, CommandStatusEnum commandStatus, string userLogin)
        {
            this.CommandId = command.Id;
            this.CommandType = command.CommandType;
            this.CommandStatus = commandStatus == CommandStatusEnum.WaitingToRetry ? CommandStatusEnum.Error : commandStatus;
            this.ManagerId = manager.Id;
            this.ManagerDescription = manager.Description;
            this.UserLogin = userLogin;
            this.UserIPAddress = command.UserIPAddress;
            this.SendDateTime = command.SendDateTime;
            this.EquipmentId = null;
            this.EquipmentNumber = null;
            this.EquipmentDescription = null;
            this.ProcessedCount = null;
            this.ItemsCount = null;
        }
    }
}
