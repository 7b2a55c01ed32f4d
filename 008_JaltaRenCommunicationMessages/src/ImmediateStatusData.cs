/*
 * Holds an immediate status reply: power supply, battery, bobbin and MRP state, operation mode,
 * firmware type, and whether records, fingerprints or faces exist. GetEquipmentStatusSerialize
 * packs these values into the shared EquipmentStatus type and returns it serialized as a byte
 * array.
 */
using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace JaltaRen.Communication.Messages
{
    public class ImmediateStatusData : IMessageData
    {
        public BobbinStateEnumType? BobbinState { get; set; }

        public BatteryEnumLevel? BatteryLevel { get; set; }

        public bool IsAFDGeneration { get; set; }

        public PowerSupplyEnumType? PowerSupplyType { get; set; }

        public MRPStateEnumType? MRPState { get; set; }

        public bool IsRIMGeneration { get; set; }

        public int TimeUtilityBattery { get; set; }

        public bool ExistsRecord { get; set; }

        public bool ExistsFingerprint { get; set; }

        public bool ExistsFace { get; set; }

        public EquipmentModeTypeEnum? OperationMode { get; set; }

        public EFirmwareType? FirmwareType { get; set; }

        /// <summary>
        /// Copies all twelve properties into a new EquipmentStatus, passing null enum values
        /// through unchanged, and returns the bytes that SerializationHelper.Serialize produces. A
        /// property added to this class must also be added to this initializer, or it will not
        /// appear in the output.
        /// </summary>
        public byte[] GetEquipmentStatusSerialize()
        {
            return SerializationHelper.Serialize(new EquipmentStatus
            {
                BatteryLevel = BatteryLevel,
                BobbinState = BobbinState,
                ExistsFingerprint = ExistsFingerprint,
                ExistsFace = ExistsFace,
                ExistsRecord = ExistsRecord,
                IsAFDGeneration = IsAFDGeneration,
                IsRIMGeneration = IsRIMGeneration,
                MRPState = MRPState,
                OperationMode = OperationMode,
                PowerSupplyType = PowerSupplyType,
                TimeUtilityBattery = TimeUtilityBattery,
                FirmwareType = FirmwareType
            });
        }
    }
}
