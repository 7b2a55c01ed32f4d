/*
 * Describes a scheduled export. It holds an id, a description, the time to run, the last run time,
 * the export parameters as bytes and the export type.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class ScheduleExport : BaseEntity
    {

        [Field("CD_AGENDA_EXPORTACAO")]
        public int Id { get; set; }

        [Field("DS_SCHEDULE")]
        public string Description { get; set; }

        [Field("HR_HORARIO_EXECUCAO")]
        public DateTime DateTimeForRunning { get; set; }

        /// <summary>
        /// Nullable, so this value can be null while DateTimeForRunning always holds a value.
        /// </summary>
        [Field("HR_ULTIMA_EXECUCAO")]
        public DateTime? DateTimeForLastRunning { get; set; }

        [Field("BN_PARAM_EXPORT")]
        public byte[] ParamsExport { get; set; }

        [Field("TP_EXPORTACAO")]
        public ScheduleTypeEnum ScheduleExportType { get; set; }
    }
}
