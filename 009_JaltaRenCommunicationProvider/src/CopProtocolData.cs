/*
 * Holds a progress record for sending a credential list, plus static two-way tables between
 * two-digit device codes and the shared enums. Each helper fills one dictionary in its static
 * constructor and builds the reverse one with ToDictionary, so a duplicate code would make the
 * type fail to initialise. Lookups use the dictionary indexer, so a code or enum value missing
 * from a table throws KeyNotFoundException. In CopProtocol's decoding, such a throw either drops
 * the frame or is stored in a collected record's error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Mutable progress for a credential transfer: Index counts credentials already handled, and
    /// sending is finished when it reaches the list size. Credentials is created empty in the
    /// constructor and has a private setter, so callers add to the list but cannot replace it.
    /// </summary>
    public class ListContext
    {
        public MessageType MessageType { get; set; }
        public Int32 Address { get; set; }
        public Int32 BlockNumber { get; set; }
        public Int32 DigitCount { get; set; }
        public Char MessageNumber { get; set; }
        public List<CredentialVO> Credentials { get; private set; }
        public Int32 Index { get; set; }
        public Int32 CredentialBlockQuantity { get; set; }
        public Int32 Offset { get; set; }
        internal Boolean HasFinishedSending
        {
            get
            {
                // An empty list counts as finished at once, since Index starts at 0.
                return this.Index == this.Credentials.Count;
            }
        }

        public ListContext()
        {
            this.Credentials = new List<CredentialVO>();
        }
    }

    /// <summary>
    /// Batch access modes: "00" batch, "01" open entrance, "02" blocked, "03" open exit. Used both
    /// to build the general config payload and to read it back from status responses.
    /// </summary>
    public static class CopBatchAccessTypeHelper
    {
        private static readonly Dictionary<String, BatchAccessTypeEnum> _genericMapping;
        private static readonly Dictionary<BatchAccessTypeEnum, String> _specificMapping;

        static CopBatchAccessTypeHelper()
        {
            _genericMapping = new Dictionary<String, BatchAccessTypeEnum>();
            _genericMapping.Add("00", BatchAccessTypeEnum.BatchAccess);
            _genericMapping.Add("01", BatchAccessTypeEnum.OpenEntrance);
            _genericMapping.Add("02", BatchAccessTypeEnum.BlockedAccess);
            _genericMapping.Add("03", BatchAccessTypeEnum.OpenExit);
            // The reverse table is built from the forward one, so the two tables always agree.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(BatchAccessTypeEnum type)
        {
            return _specificMapping[type];
        }

        public static BatchAccessTypeEnum GetGenericType(String type)
        {
            return _genericMapping[type];
        }
    }

    /// <summary>
    /// Two actuation modes, "00" pulse and "01" switch; any other code read from a device throws.
    /// </summary>
    public static class CopActuationTypeHelper
    {
        private static readonly Dictionary<String, ActuationTypeEnum> _genericMapping;
        private static readonly Dictionary<ActuationTypeEnum, String> _specificMapping;

        static CopActuationTypeHelper()
        {
            _genericMapping = new Dictionary<String, ActuationTypeEnum>();
            _genericMapping.Add("00", ActuationTypeEnum.Pulse);
            _genericMapping.Add("01", ActuationTypeEnum.Switch);
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(ActuationTypeEnum type)
        {
            return _specificMapping[type];
        }

        public static ActuationTypeEnum GetGenericType(String type)
        {
            return _genericMapping[type];
        }
    }

    /// <summary>
    /// Second relay use: "00" alarm and "01" supervision time.
    /// </summary>
    public static class CopSecondRelayActuationTypeHelper
    {
        private static readonly Dictionary<String, SecondRelayTypeEnum> _genericMapping;
        private static readonly Dictionary<SecondRelayTypeEnum, String> _specificMapping;

        static CopSecondRelayActuationTypeHelper()
        {
            _genericMapping = new Dictionary<String, SecondRelayTypeEnum>();
            _genericMapping.Add("00", SecondRelayTypeEnum.Alarm);
            _genericMapping.Add("01", SecondRelayTypeEnum.SupervisionTime);
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(SecondRelayTypeEnum type)
        {
            return _specificMapping[type];
        }

        public static SecondRelayTypeEnum GetGenericType(String type)
        {
            return _genericMapping[type];
        }
    }

    /// <summary>
    /// Here _genericMapping goes from enum to code and _specificMapping from code to enum, the
    /// other way round from the helpers above. GetSpecificType still returns a code, and
    /// GetGenericType still returns an enum.
    /// </summary>
    public static class CopAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, String> _genericMapping;
        private static readonly Dictionary<String, AccessEventType> _specificMapping;

        static CopAccessEventTypeHelper()
        {
            _genericMapping = new Dictionary<AccessEventType, String>();
            // Codes 03, 07, 08 and 12 have no entry, so GetGenericType throws for them.
            _genericMapping.Add(AccessEventType.PermissionWithoutBatch, "00");
            _genericMapping.Add(AccessEventType.FreeEntrance, "01");
            _genericMapping.Add(AccessEventType.FreeExit, "02");
            _genericMapping.Add(AccessEventType.GestorEnabled, "04");
            _genericMapping.Add(AccessEventType.GestorDisabled, "05");
            _genericMapping.Add(AccessEventType.ExemptedPeopleConfigured, "06");
            _genericMapping.Add(AccessEventType.OutOfValidityReference, "09");
            _genericMapping.Add(AccessEventType.NullReference, "10");
            _genericMapping.Add(AccessEventType.SOCodeIsRead, "11");
            _genericMapping.Add(AccessEventType.IntellectivePanelEnabled, "13");
            _genericMapping.Add(AccessEventType.ExpiredBatch, "14");
            _genericMapping.Add(AccessEventType.BatchOut, "15");
            _genericMapping.Add(AccessEventType.OutOfAccessPeriod, "16");
            _genericMapping.Add(AccessEventType.OutOfActiveTurn, "17");
            _genericMapping.Add(AccessEventType.SOCodeIsNotRead, "18");
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }

        public static AccessEventType GetGenericType(String type)
        {
            return _specificMapping[type];
        }
    }

    /// <summary>
    /// Holds the same access event table as CopAccessEventTypeHelper, with the same method shapes.
    /// </summary>
    public static class CopAccessDirectionTypeHelper
    {
        private static readonly Dictionary<AccessEventType, String> _genericMapping;
        private static readonly Dictionary<String, AccessEventType> _specificMapping;

        static CopAccessDirectionTypeHelper()
        {
            _genericMapping = new Dictionary<AccessEventType, String>();
            _genericMapping.Add(AccessEventType.PermissionWithoutBatch, "00");
            _genericMapping.Add(AccessEventType.FreeEntrance, "01");
            _genericMapping.Add(AccessEventType.FreeExit, "02");
            _genericMapping.Add(AccessEventType.GestorEnabled, "04");
            _genericMapping.Add(AccessEventType.GestorDisabled, "05");
            _genericMapping.Add(AccessEventType.ExemptedPeopleConfigured, "06");
            _genericMapping.Add(AccessEventType.OutOfValidityReference, "09");
            _genericMapping.Add(AccessEventType.NullReference, "10");
            _genericMapping.Add(AccessEventType.SOCodeIsRead, "11");
            _genericMapping.Add(AccessEventType.IntellectivePanelEnabled, "13");
            _genericMapping.Add(AccessEventType.ExpiredBatch, "14");
            _genericMapping.Add(AccessEventType.BatchOut, "15");
            _genericMapping.Add(AccessEventType.OutOfAccessPeriod, "16");
            _genericMapping.Add(AccessEventType.OutOfActiveTurn, "17");
            _genericMapping.Add(AccessEventType.SOCodeIsNotRead, "18");
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static String GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }

        public static AccessEventType GetGenericType(String type)
        {
            return _specificMapping[type];
        }
    }
}
