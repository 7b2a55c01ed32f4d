/*
 * Holds the fixed settings of one device (HardwareConfig) and the changing record of its
 * communication (HardwareContext). That record covers the request in flight with its number,
 * attempt count and timer, the last response, list-transfer progress and the device status it
 * reports. HardwareContext only stores state and offers three public lock objects for callers to
 * synchronize on; no code here takes those locks. The constructor runs ClearState once, so
 * CurrentRequestTimer always exists before ToString reads it.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class HardwareConfig
    {
        public HardwareConfig()
        {
            this.IsTerminal = false;
        }
        public int Id { get; set; }
        public int Address { get; set; }
        public int MaxDigitCount { get; set; }
        public bool IsTerminal { get; set; }
        public EquipmentAuthenticationEnumBio AuthenticationBiometricType { get; set; }
        public AccessDirectionType AccessDirectionHardwareType { get; set; }
        public int TimeoutActuation { get; set; }
        /// <summary>
        /// Unlike the auto-properties, TimeoutCollect starts at 600000 when no caller sets it; the
        /// other ints start at zero.
        /// </summary>
        private int _timeoutCollect = 600000;
        public int TimeoutCollect
        {
            get { return _timeoutCollect; }
            set { _timeoutCollect = value; }
        }
        public EquipmentOperationTypeEnum? EquipmentOperationType { get; set; }
    }

    public class HardwareContext
    {
        /// <summary>
        /// Nothing in this class locks these; they let outside code serialize access to this
        /// context, and separate monitors let different paths lock independently.
        /// </summary>
        public readonly object SyncRequest = new object();
        public readonly object SyncListRequest = new object();
        public readonly object SyncListRequestResult = new object();

        /// <summary>
        /// These enums only name the states; the moves between them happen in whatever code sets
        /// HardwareState and ListState.
        /// </summary>
        public enum HardwareStateTypeEnum
        {
            Idle, MessageScheduled, WaitingMessageResponse, ListScheduled
        }

        public enum ListStateTypeEnum
        {
            OpenList, SendData, CloseList, Finished, WaitingCollectConfirmation, WaitingBootloaderMode
        }

        public HardwareContext()
        {
            ClearState();
        }

        /// <summary>
        /// Resets device status, the current request and response, the initialization flags, the
        /// request timer and the list results. It leaves HardwareId, Address, MaxDigitCount,
        /// IsTerminal, HardwareState, ListState, the list cursor fields, the face fields and the
        /// digital I/O maps as they are, so a caller that needs those cleared must set them itself.
        /// </summary>
        public void ClearState()
        {
            this.ExistsRecord = false;
            this.ExistsFingerprint = false;
            this.OperationMode = null;
            this.FingerprintCount = 0;
            this.IsActuated = false;
            this.IntrusionDetected = false;
            this.RelayStatus = false;

            this.CurrentRequestType = default(MessageType);
            this.CurrentRequest = string.Empty;
            this.CurrentRequestMessage = null;

            // Both sequence chars start at char.MaxValue, which ToString shows as 65535 after a
            // reset.
            this.CurrentResponseNumber = char.MaxValue;
            this.CurrentResponse = string.Empty;
            this.ResponseCount = 0;
            this.SendResponse = false;

            this.IsInitialized = false;
            this.IsInquiringAccess = false;
            // Starts at -1, below any zero-based block number.
            this.CurrentBlockNumber = -1;

            this.CurrentRequestNumber = char.MaxValue;
            this.CurrentRequestAttemptCount = 0;

            // The timer is created once and only reset afterwards, so a reference a caller holds
            // stays the one in use. Reset also stops it, so ElapsedMilliseconds reads 0 until it
            // is started again.
            if (this.CurrentRequestTimer == null)
                CurrentRequestTimer = new Stopwatch();
            else
                this.CurrentRequestTimer.Reset();

            this.BobbinState = null;
            this.BatteryLevel = null;
            this.PowerSupplyType = null;
            this.MRPState = null;
            this.IsRIMGeneration = false;
            this.IsAFDGeneration = false;
            this.TimeUtilityBattery = 0;

            // ListRequestResultInvalidMessageError is not cleared here, unlike
            // ListRequestResultError.
            this.ListRequestResultError = null;
            this.ListRequestCancelled = false;
            this.ListRequestResultState = null;
        }

        public int HardwareId { get; set; }
        public int Address { get; set; }
        public int MaxDigitCount { get; set; }
        public bool ExistsRecord { get; set; }
        public bool ExistsFingerprint { get; set; }
        public bool ExistsFace { get; set; }
        public EquipmentModeTypeEnum? OperationMode { get; set; }
        public int FingerprintCount { get; set; }
        public int FaceCount { get; set; }
        public int FaceCountMax { get; set; }
        public bool IsActuated { get; set; }
        public bool IntrusionDetected { get; set; }
        public bool RelayStatus { get; set; }

        public MessageType CurrentRequestType { get; set; }
        public string CurrentRequest { get; set; }
        public char CurrentRequestNumber { get; set; }
        public int CurrentRequestAttemptCount { get; set; }
        public bool CurrentRequestRequiresConfirmationOnCollect { get; set; }

        public string CurrentResponse { get; set; }
        public int ResponseCount { get; set; }
        public bool SendResponse { get; set; }
        public char CurrentResponseNumber { get; set; }

        public bool IsInitialized { get; set; }
        public bool IsInquiringAccess { get; set; }
        public int CurrentBlockNumber { get; set; }

        public Exception ListRequestResultError { get; set; }
        public Exception ListRequestResultInvalidMessageError { get; set; }
        public object ListRequestResultState { get; set; }
        public bool ListPassword { get; set; }
        public bool ListVersion { get; set; }

        public BaseMessage CurrentRequestMessage { get; set; }
        public HardwareStateTypeEnum HardwareState { get; set; }
        public ListStateTypeEnum? ListState { get; set; }
        public MessageType? CurrentListMessageType { get; set; }
        public Stopwatch CurrentRequestTimer { get; set; }
        public ListType CurrentListRequestType { get; set; }
        public ListContext CurrentListRequestContext { get; set; }
        public bool ListRequestCancelled { get; set; }
        public int CurrentListMessageIndex { get; set; }
        public int CurrentListInvalidMessageCount { get; set; }
        public bool WaitingListResponse { get; set; }
        public List<IMessageData> ListMessages { get; set; }

        public bool IsTerminal { get; set; }

        public Dictionary<int, InputDigitalStatusTypeEnum> InputsDigitalStatusType { get; set; }
        public Dictionary<int, OutputDigitalStatusTypeEnum> OutputsDigitalStatusType { get; set; }

        public bool IsAFDGeneration { get; set; }
        public PowerSupplyEnumType? PowerSupplyType { get; set; }
        public BatteryEnumLevel? BatteryLevel { get; set; }
        public BobbinStateEnumType? BobbinState { get; set; }
        public MRPStateEnumType? MRPState { get; set; }

        public bool IsRIMGeneration { get; set; }
        public int TimeUtilityBattery { get; set; }

        /// <summary>
        /// Builds multi-line diagnostic text of the id, states, request number, type, attempts,
        /// elapsed time and confirmation flag. CurrentRequestNumber is cast to int so a
        /// non-printable char shows as a number.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("-------------------------");
            sb.AppendLine("\tHardwareId :" + this.HardwareId);
            sb.AppendLine("\tHardwareState :" + this.HardwareState);
            sb.AppendLine("\tCurrentRequestNumber :" + ((int) this.CurrentRequestNumber));
            sb.AppendLine("\tCurrentRequestType :" + this.CurrentRequestType);
            sb.AppendLine("\tCurrentRequestAttemptCount :" + this.CurrentRequestAttemptCount);
            sb.AppendLine("\tElapsedMilliseconds :" + this.CurrentRequestTimer.ElapsedMilliseconds);
            sb.AppendLine("\tCurrentRequestRequiresConfirmationOnCollect: " + this.CurrentRequestRequiresConfirmationOnCollect);
            sb.AppendLine("\tListState: " + this.ListState);
            return sb.ToString();
        }
    }
}
