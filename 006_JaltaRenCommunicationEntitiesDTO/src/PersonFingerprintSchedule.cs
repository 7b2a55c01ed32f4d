/*
 * Pairs one fingerprint record with one equipment and biometric module type, with CommandSent
 * marking whether the command for that pair has been sent.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonFingerprintSchedule : BaseEntity
    {
        [Field("CD_AGENDA_DIGITAL_PESSOA")]
        public long PersonFingerprintScheduleId { get; set; }

        [Field("CD_DIGITAL_PESSOA")]
        public long PersonFingerprintId { get; set; }

        [Field("TP_MODULO_BIOMETRICO")]
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        [Field("CD_EQUIPAMENTO")]
        public int EquipmentId { get; set; }

        /// <summary>
        /// A bool, so a new entry starts as false until it is set.
        /// </summary>
        [Field("FL_ENVIADO")]
        public bool CommandSent { get; set; }
    }
}
