/*
 * Bundles a full configuration set in one payload: input and output configs, the daily schedule,
 * action, boolean expression, holiday and period tables, output states, DST date and time, InBio
 * settings, door configs and time zones. The constructor gives each list and both single objects
 * an empty instance.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class SendAllConfigurationsData : IMessageData
    {
        public List<SetInputConfigData> InputsConfigDataList { get; set; }

        public List<SetOutputConfigData> OutputsConfigDataList { get; set; }

        public List<SendDailySchedulesTableData> DailySchedulesTableDataList { get; set; }

        /// <summary>
        /// Items of the actions list and the daily schedule list range-check their code setters, so
        /// an out-of-range value throws while an item is being filled, before it joins the list.
        /// </summary>
        public List<SendActionsTableData> ActionsTableDataList { get; set; }

        /// <summary>
        /// Contains data of SendExpressionsBooleanTableData
        /// </summary>
        public List<SendExpressionsBooleanTableData> ExpressionsBooleanTableDataList { get; set; }

        /// <summary>
        /// Contains data of SendHolidaysTableData
        /// </summary>
        public List<SendHolidaysTableData> HolidaysTableDataList { get; set; }

        /// <summary>
        /// Contains data of SendPeriodsTableData
        /// </summary>
        public List<SendPeriodsTableData> PeriodsTableDataList { get; set; }

        public List<SetStateOutputData> StateOutputsList { get; set; }

        public SetDateTimeDSTData DateTimeDST { get; set; }

        public SetInBioConfigData InBioConfigData { get; set; }

        public List<SetDoorConfigData> DoorsConfigData { get; set; }

        public List<TimeZoneData> TimeZones { get; set; }

        /// <summary>
        /// Starting every member non-null lets a builder call Add or set fields straight away. The
        /// public setters still let a caller replace any member with null afterward, so a reader
        /// cannot count on members staying non-null.
        /// </summary>
        public SendAllConfigurationsData()
        {
            InputsConfigDataList = new List<SetInputConfigData>();
            OutputsConfigDataList = new List<SetOutputConfigData>();
            DailySchedulesTableDataList = new List<SendDailySchedulesTableData>();
            ActionsTableDataList = new List<SendActionsTableData>();
            ExpressionsBooleanTableDataList = new List<SendExpressionsBooleanTableData>();
            HolidaysTableDataList = new List<SendHolidaysTableData>();
            PeriodsTableDataList = new List<SendPeriodsTableData>();
            StateOutputsList = new List<SetStateOutputData>();
            DateTimeDST = new SetDateTimeDSTData();
            InBioConfigData = new SetInBioConfigData();
            DoorsConfigData = new List<SetDoorConfigData>();
            TimeZones = new List<TimeZoneData>();
        }
    }
}
