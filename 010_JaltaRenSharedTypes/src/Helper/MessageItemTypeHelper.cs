/*
 * Maps a protocol type to the message item types supported for that protocol, filled once in the
 * static constructor. Only BioPointII, AccessController and MicropointXP have entries. Callers
 * holding an equipment entry pass its Protocol.ProtocolTypeEnum; for example, MD3707 maps to
 * MicropointXP and yields five items.
 */
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.Helper
{
    public static class MessageItemTypeHelper
    {
        #region Private Fields

        private static Dictionary<ProtocolTypeEnum, List<MessageItemTypeEnum>> _messageItemTypes;

        #endregion Private Fields
        #region Static Constructor

        static MessageItemTypeHelper()
        {
            _messageItemTypes = new Dictionary<ProtocolTypeEnum, List<MessageItemTypeEnum>>();

            //BioPoint II e AccessController
            List<MessageItemTypeEnum> bioPointIIAndAccessController = new List<MessageItemTypeEnum>()
            {
                MessageItemTypeEnum.DefaultMessage,
                MessageItemTypeEnum.AccessGranted,
                MessageItemTypeEnum.EntranceAccessGranted,
                MessageItemTypeEnum.ExitAccessGranted,
                MessageItemTypeEnum.InvalidPassword,
                MessageItemTypeEnum.ModuleFailure,
                MessageItemTypeEnum.SensorTurnedOff,
                MessageItemTypeEnum.UserWithoutFingerprint,
                MessageItemTypeEnum.BlockedByList
            };

            // Both keys point to the same List object, so a change made through the result for one
            // key also shows under the other.
            _messageItemTypes.Add(ProtocolTypeEnum.BioPointII, bioPointIIAndAccessController);
            _messageItemTypes.Add(ProtocolTypeEnum.AccessController, bioPointIIAndAccessController);

            //Micropoint
            List<MessageItemTypeEnum> micropointXP = new List<MessageItemTypeEnum>()
            {
                MessageItemTypeEnum.DefaultMessage,
                MessageItemTypeEnum.EntranceAccessGranted,
                MessageItemTypeEnum.ExitAccessGranted,
                MessageItemTypeEnum.InvalidPassword,
                MessageItemTypeEnum.BlockedByList
            };

            _messageItemTypes.Add(ProtocolTypeEnum.MicropointXP, micropointXP);
        }

        #endregion Static Constructor

        #region Public Methods

        /// <summary>
        /// Returns the stored list itself, not a copy, or null for any protocol without an entry,
        /// such as DMPCop or CameraIP.
        /// </summary>
        public static List<MessageItemTypeEnum> GetMessageItemTypes(ProtocolTypeEnum equipmentModelType)
        {
            List<MessageItemTypeEnum> messageItemTypes = null;

            if (_messageItemTypes.ContainsKey(equipmentModelType))
            {
                messageItemTypes = _messageItemTypes[equipmentModelType];
            }

            return messageItemTypes;
        }

        #endregion
    }
}
