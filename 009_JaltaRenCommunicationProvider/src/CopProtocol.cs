/*
 * Builds outgoing frames from BaseMessage objects and parses incoming character streams back into
 * messages for the devices whose addresses appear in the configuration. Both directions use one
 * frame shape: address, type code, payload length, payload, checksum, then a stop character, with
 * a start character ahead of it. Outgoing type codes come from a fixed table or, for access
 * responses and polls, from a sub-type on the message data. Payloads are encoded and decoded by
 * overloads that dynamic dispatch picks from the runtime type of the message data. Decoding keeps
 * unconsumed input in a buffer between calls. The code read from an access inquiry is held until
 * the next end-of-access frame is decoded, so those two frames must arrive in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class CopProtocol : IHardwareProtocol
    {
        /// <summary>
        /// Written ahead of the start character on every encoded frame; the decoder never looks for
        /// it and finds a frame by MESSAGE_START alone.
        /// </summary>
        private readonly Char[] MESSAGE_PREAMBLE = { 'U', 'U', 'ÿ' };
        /// <summary>
        /// The decoder's state machine opens a frame on MESSAGE_START and accepts a frame only if
        /// its last character is MESSAGE_STOP.
        /// </summary>
        private const Char MESSAGE_START = '\x002';
        private const Char MESSAGE_STOP = '\x003';

        /// <summary>
        /// Device addresses taken from the configuration; a received frame whose address character
        /// is not in this list is dropped at the address step.
        /// </summary>
        private List<Int32> _addresses;
        /// <summary>
        /// Holds received text across DecodeMessage calls, so a frame split over several reads can
        /// be finished later; it is trimmed only when a scan reaches the stop position.
        /// </summary>
        private StringBuilder _buffer = new StringBuilder();
        /// <summary>
        /// Fixed outgoing type codes; message types absent here get their code from the data
        /// sub-type instead, see EncodeMessageType.
        /// </summary>
        private Dictionary<MessageType, Char> _encodeMessageTypeMapping = new Dictionary<MessageType, Char>();
        /// <summary>
        /// Maps an incoming type code to a message type. Two codes map to ResultData, and its
        /// decoder tells them apart by the raw code; a code missing here makes frame creation
        /// throw, and the frame is discarded.
        /// </summary>
        private Dictionary<Char, MessageType> _decodeMessageTypeMapping = new Dictionary<Char, MessageType>();
        /// <summary>
        /// Code from the last decoded access inquiry, read and cleared by the next end-of-access
        /// decode; it starts empty, so an end-of-access with no earlier inquiry reports an empty
        /// code.
        /// </summary>
        private String _code = String.Empty;

        public CopProtocol(CommunicationConfig config)
        {
            this._addresses = config.HardwareConfigs.Select(p => p.Address).ToList();

            this._encodeMessageTypeMapping.Add(MessageType.RequestClientFirmwareVersion, (Char)0x001);
            this._encodeMessageTypeMapping.Add(MessageType.EndDataCollection, (Char)0x003);
            this._encodeMessageTypeMapping.Add(MessageType.AccessResponse, (Char)0x014);
            this._encodeMessageTypeMapping.Add(MessageType.AccessResponseFailure, (Char)0x015);
            this._encodeMessageTypeMapping.Add(MessageType.RequestDataCollection, (Char)0x002);
            this._encodeMessageTypeMapping.Add(MessageType.ConfirmCollectRecord, (Char)0x023);

            this._decodeMessageTypeMapping.Add((Char)0x081, MessageType.ResultData);
            this._decodeMessageTypeMapping.Add((Char)0x082, MessageType.ResultData);
            this._decodeMessageTypeMapping.Add((Char)0x083, MessageType.ReportAccessCode);
            this._decodeMessageTypeMapping.Add((Char)0x084, MessageType.ReportEmptyMessage);
            this._decodeMessageTypeMapping.Add((Char)0x085, MessageType.ReportEndAccess);
            this._decodeMessageTypeMapping.Add((Char)0x086, MessageType.StatusResponse);
            this._decodeMessageTypeMapping.Add((Char)0x087, MessageType.CollectRecord);

        }
        #region Encode

        /// <summary>
        /// Builds preamble, start, address, type, length, payload, checksum and stop. The checksum
        /// is taken over address through payload before start and preamble are inserted at the
        /// front. For example, an address 5 message with an empty payload gives preamble, 0x02,
        /// 0x05, type, 0x00, checksum, 0x03.
        /// </summary>
        public string EncodeMessage(BaseMessage message)
        {
            Char messageType = this.EncodeMessageType(message);
            // Declared dynamic so the EncodeMessageData overload is chosen by the runtime type of
            // the data; IMessageData types with no specific overload fall through to the overload
            // that adds no payload.
            dynamic data = message.Data;
            String messageData = this.EncodeMessageData(data);

            StringBuilder sb = new StringBuilder();

            sb.Append((Char)message.Address);
            sb.Append(messageType);
            sb.Append((Char)messageData.Length);
            sb.Append(messageData);
            // Covers only what has been appended so far: address, type, length and payload.
            sb.Append(Util.CalculateChecksum(sb.ToString()));
            sb.Append(MESSAGE_STOP);

            // Both inserts go to index 0, and this order leaves the preamble in front of the start
            // character.
            sb.Insert(0, MESSAGE_START);
            sb.Insert(0, this.MESSAGE_PREAMBLE);

            return sb.ToString();
        }

        /// <summary>
        /// Tries the fixed table first; for other types it dispatches dynamically on the data, so
        /// AccessResponseData or PollData picks the code from its sub-type.
        /// </summary>
        private Char EncodeMessageType(BaseMessage message)
        {
            if (this._encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return this._encodeMessageTypeMapping[message.Type];
            }

            dynamic messageData = message.Data;
            return this.EncodeMessageType(messageData);
        }

        /// <summary>
        /// Returns 0x20, 0x21 or 0x22 by access response kind; any other kind leaves the code at 0.
        /// </summary>
        private Char EncodeMessageType(AccessResponseData messageData)
        {
            Char messageType = (Char)0;
            switch (messageData.AccessResponseType)
            {
                case AccessResponseType.ConfirmAccessWithLed:
                    messageType = (Char)0x020;
                    break;
                case AccessResponseType.ConfirmAccessWithoutLed:
                    messageType = (Char)0x021;
                    break;
                case AccessResponseType.ConfirmAccessWithLedAndPassword:
                    messageType = (Char)0x022;
                    break;
            }
            return messageType;
        }

        /// <summary>
        /// Same scheme for poll data: 0x10 through 0x13 by default message kind, and 0 for any
        /// other kind.
        /// </summary>
        private Char EncodeMessageType(PollData messageData)
        {
            Char messageType = (Char)0;
            switch (messageData.DefaultMessage)
            {
                case DefaultMessageType.EmptyMessage:
                    messageType = (Char)0x010;
                    break;
                case DefaultMessageType.TransferData:
                    messageType = (Char)0x011;
                    break;
                case DefaultMessageType.ClientStatusResponse:
                    messageType = (Char)0x012;
                    break;
                case DefaultMessageType.EndAccess:
                    messageType = (Char)0x013;
                    break;
            }
            return messageType;
        }
        #region EncodeMessageData
        /// <summary>
        /// Fallback for dynamic dispatch: message data with no specific encoder is sent with an
        /// empty payload and a length of 0.
        /// </summary>
        private String EncodeMessageData(IMessageData messageData)
        {
            return String.Empty;
        }

        /// <summary>
        /// Only the password variant carries a payload, the converted password; every other variant
        /// sends nothing.
        /// </summary>
        private String EncodeMessageData(AccessResponseData messageData)
        {
            String data = String.Empty;
            if (messageData.AccessResponseType == AccessResponseType.ConfirmAccessWithLedAndPassword)
            {
                data = Util.ConvertStringToBCD(messageData.Password);
            }
            return data;
        }

        private String EncodeMessageData(ConfirmCollectRecordData messageData)
        {
            // The block number is padded to two digits before conversion, so 7 becomes "07";
            // numbers with more digits are not cut.
            return Util.ConvertStringToBCD(messageData.BlockNumber.ToString().PadLeft(2, '0'));
        }

        private string EncodeMessageData(SetDateTimeDSTData messageData)
        {
            // Twelve digits: day, month, two-digit year, hour, minute and second, in that order.
            return Util.ConvertStringToBCD(messageData.CurrentDate.ToString("ddMMyyHHmmss"));
        }

        private string EncodeMessageData(SetGeneralConfigData messageData)
        {
            // Seven two-digit fields, 14 digits in all: batch access, actuation, second relay,
            // intrusion flag, max digit count, actuation time and checker.
            StringBuilder sb = new StringBuilder(14);
            sb.Append(CopBatchAccessTypeHelper.GetSpecificType(messageData.EntranceBatchAccess.Value));
            sb.Append(CopActuationTypeHelper.GetSpecificType(messageData.Actuation.Value));
            sb.Append(CopSecondRelayActuationTypeHelper.GetSpecificType(messageData.SecondRelay.Value));
            sb.Append(messageData.IntrusionSignalingEnabled ? "01" : "00");
            sb.Append(messageData.MaxDigitCount.ToString().PadLeft(2, '0'));
            // Capped at 9.9 and scaled by 10 to fit two digits: 2.5 becomes "25", and 12 is capped
            // to 9.9 and becomes "99".
            sb.Append(((messageData.ActuationTime > 9.9M ? 9.9M : messageData.ActuationTime) * 10).ToString("00"));
            // Only Prox and Waken add the last field; any other checker leaves the string at 12
            // digits.
            if (messageData.Checker == CheckerTypeEnum.Prox)
                sb.Append("00");
            else if (messageData.Checker == CheckerTypeEnum.Waken)
                sb.Append("01");

            return Util.ConvertStringToBCD(sb.ToString());
        }

        private string EncodeMessageData(AllowAnAccessData messageData)
        {
            String data = String.Empty;

            // The code is padded with leading zeros to 16 digits, then the direction is added:
            // "1234" entering becomes twelve zeros, "1234", "01", 18 digits. Directions other than
            // entrance and exit add nothing.
            data = messageData.Code.PadLeft(16, '0');
            if (messageData.AccessDirectionType == AccessDirectionType.Entrance)
            {
                data += "01";
            }
            else if (messageData.AccessDirectionType == AccessDirectionType.Exit)
            {
                data += "02";
            }

            return Util.ConvertStringToBCD(data);
        }


        #endregion
        #endregion

        #region Decode

        /// <summary>
        /// Appends incoming text to the internal buffer and scans it with a state machine, so a
        /// frame split across calls can be completed by a later call. Returns the first valid frame
        /// found in the scan, or null; the bytes after it stay in the buffer for the next call.
        /// </summary>
        public BaseMessage DecodeMessage(String data)
        {
            // New input goes after whatever an earlier call left unconsumed, and each scan starts
            // again at index 0 of the buffer.
            this._buffer.Append(data);
            BaseMessage message = null;
            dynamic messageData = null;
            // Parser states: 0 waits for start, 1 reads the address, 2 the type, 3 the length, 4
            // the payload, 5 the checksum and 6 the stop.
            Int32 state = 0;
            // Running XOR of the address, type, length and payload characters, compared with the
            // checksum character in state 5.
            Int32 checksum = 0;
            Char messageType = (Char)0xFFFF;
            Int32 byteCount = 0;
            Int32 address = 0;
            StringBuilder sb = new StringBuilder();

            // Index of the last character seen in state 6, which the finally block trims up to; it
            // stays 0 when no frame reached that state, and then nothing is trimmed.
            int lastByte = 0;

            try
            {
                // The loop ends as soon as one message is built, so each call returns at most one
                // frame even if more are buffered.
                for (int i = 0; i < _buffer.Length && message == null; i++)
                {
                    switch (state)
                    {
                        case 0:
                            // A start character resets every per-frame value, so values from a
                            // garbled frame do not carry into the next one.
                            if (_buffer[i] == MESSAGE_START)
                            {
                                checksum = 0;
                                messageType = (Char)0xFFFF;
                                byteCount = 0;
                                address = 0;
                                sb.Clear();
                                state++;
                            }
                            break;
                        case 1:
                            address = _buffer[i];
                            checksum ^= _buffer[i];
                            // An unknown address sends the parser back to waiting for a start; the
                            // address character itself is not checked again as a start.
                            if (_addresses.Contains(address))
                            {
                                state++;
                            }
                            else
                            {
                                state = 0;
                            }
                            break;
                        case 2:
                            messageType = _buffer[i];
                            checksum ^= _buffer[i];
                            state++;
                            break;
                        case 3:
                            byteCount = _buffer[i];
                            checksum ^= _buffer[i];
                            // A zero length skips the payload state and goes straight to the
                            // checksum.
                            if (byteCount == 0)
                            {
                                state = 5;
                            }
                            else
                            {
                                state++;
                            }

                            break;
                        case 4:
                            sb.Append(_buffer[i]);
                            checksum ^= _buffer[i];
                            if (sb.Length == byteCount)
                            {
                                state++;
                            }
                            break;
                        case 5:
                            // Example: address 0x05, type 0x84, length 0x01 and payload 0x09 give
                            // 0x05^0x84=0x81, ^0x01=0x80, ^0x09=0x89, so the checksum character
                            // must be 0x89.
                            if (_buffer[i] == checksum)
                            {
                                state++;
                            }
                            else
                            {
                                state = 0;
                            }
                            break;
                        case 6:
                            lastByte = i;

                            // Any other character here drops the frame; state returns to 0 below
                            // in either case.
                            if (_buffer[i] == MESSAGE_STOP)
                            {
                                BaseMessage decoded;
                                try
                                {
                                    // A type code missing from the decode table throws
                                    // KeyNotFoundException here and goes to the catch like any
                                    // other decode failure.
                                    decoded = MessageFactory.Create(this._decodeMessageTypeMapping[messageType]);
                                    decoded.Address = address;
                                    decoded.Number = (char)0;


                                    // Dynamic again: the DecodeMessageData overload is picked by
                                    // the runtime type of the new message's data.
                                    messageData = decoded.Data;
                                    this.DecodeMessageData(messageData, sb.ToString(), messageType);
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", e.Message);
                                    state = 0;
                                    continue;
                                }
                                message = decoded;
                            }
                            state = 0;
                            break;
                    }
                }
            }
            finally
            {
                // Consumed input is cut only when a stop position was reached inside the buffer;
                // otherwise the whole buffer is kept for the next call.
                if (lastByte > 0 && lastByte < _buffer.Length)
                {
                    _buffer.Remove(0, lastByte + 1);
                }
            }

            return message;
        }

        #region DecodeMessageData
        /// <summary>
        /// No-op fallback for message data without a specific decoder, so the message is returned
        /// with its default values.
        /// </summary>
        private void DecodeMessageData(IMessageData messageData, String data, Char type)
        {

        }

        /// <summary>
        /// Unpacks one stored record and always adds it to Records. A parse failure goes into
        /// record.Error instead of being thrown, and fields set before the failure keep their
        /// values.
        /// </summary>
        private void DecodeMessageData(CollectRecordData messageData, String data, Char type)
        {
            RecordVO record = new RecordVO();

            try
            {

                data = Util.ConvertBCDToString(data);


                // Digit layout after conversion: 0-1 block number, 2-17 code, 18-19 day, 20-21
                // month, 22-23 year, 24-25 hour, 26-27 minute, 28-29 event code.
                messageData.BlockNumber = Convert.ToInt32(data.Substring(0, 2));


                record.Code = data.Substring(2, 16);


                // A day or month out of range becomes 1, and an hour over 23 or a minute over 59
                // becomes 0. A day too large for its month, such as 31 in a 30-day month, still
                // makes the DateTime constructor throw into the catch.
                int day = Convert.ToInt32(data.Substring(18, 2)) < 1 || Convert.ToInt32(data.Substring(18, 2)) > 31 ? 1 : Convert.ToInt32(data.Substring(18, 2));

                int month = Convert.ToInt32(data.Substring(20, 2)) < 1 || Convert.ToInt32(data.Substring(20, 2)) > 12 ? 1 : Convert.ToInt32(data.Substring(20, 2));

                // The two-digit year gets the first two digits of the current year as its century
                // prefix.
                int year = Convert.ToInt32((DateTime.Now.ToString("yyyy").Substring(0, 2)) + (data.Substring(22, 2)));

                int hour = Convert.ToInt32(data.Substring(24, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(24, 2));

                int minute = Convert.ToInt32(data.Substring(26, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(26, 2));


                record.AccessDateTime = new DateTime(year, month, day, hour, minute, 0);


                // Codes missing from CopAccessEventTypeHelper throw here, and that also ends up in
                // record.Error.
                record.AccessEvent = CopAccessEventTypeHelper.GetGenericType(data.Substring(28, 2));
            }
            catch (Exception ex)
            {
                record.Error = ex;
            }

            messageData.Records.Add(record);

        }

        /// <summary>
        /// The first payload character is a bit field: 0x01 operating mode, 0x02 record waiting,
        /// 0x04 actuated, 0x08 intrusion. 0x06 gives pass-through mode, a record waiting and
        /// actuated; 0x0C reports intrusion with actuated forced to false. An empty payload throws,
        /// and DecodeMessage then drops the frame.
        /// </summary>
        private void DecodeMessageData(EmptyData messageData, String data, Char type)
        {
            Char status = data[0];
            bool operationMode = (status & (Char)0x001) != 0;
            bool existsRecord = (status & (Char)0x002) != 0;
            bool isActuated = (status & (Char)0x004) != 0;
            bool intrusionDetected = (status & (Char)0x008) != 0;
            //Regra para o Acionamento do Rele pelo Cop
            if (intrusionDetected)
                isActuated = false;
            messageData.OperationModeType = operationMode ? EquipmentModeTypeEnum.Intelligence : EquipmentModeTypeEnum.PassThrough;
            messageData.ExistsRecord = existsRecord;
            messageData.IsActuated = isActuated;
            messageData.IntrusionDetected = intrusionDetected;
        }

        /// <summary>
        /// Reads the event code from the first two digits and attaches the code saved by the
        /// earlier access inquiry, then clears it so it is reported only once. The timestamp is the
        /// local time of receipt.
        /// </summary>
        private void DecodeMessageData(EndAccessData messageData, String data, Char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.EndAccessEventType = CopAccessEventTypeHelper.GetGenericType(data.Substring(0, 2));
            messageData.Code = _code;
            messageData.DateAndTime = DateTime.Now;
            _code = string.Empty;
        }

        /// <summary>
        /// The first 16 digits are the code and the next two the direction: "01" is entrance, and
        /// anything else is taken as exit. The code is saved for the following end-of-access frame.
        /// </summary>
        private void DecodeMessageData(InquireAccessData messageData, String data, Char type)
        {
            data = Util.ConvertBCDToString(data);
            messageData.Code = data.Substring(0, 16);
            messageData.AccessDirectionType = (data.Substring(16, 2) == "01" ? AccessDirectionType.Entrance : AccessDirectionType.Exit);
            messageData.DateAndTime = DateTime.Now;

            _code = messageData.Code;
        }

        /// <summary>
        /// Layout: 0-3 record count, 4-7 record buffer size, 8-19 day, month, year, hour, minute
        /// and second, 20-31 six two-digit settings, 32-35 firmware version, 36 digits in all. This
        /// method has no catch, so a bad field throws into DecodeMessage, which discards the whole
        /// frame.
        /// </summary>
        private void DecodeMessageData(StatusResponseData messageData, String data, Char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.RecordCount = Convert.ToInt32(data.Substring(0, 4));
            messageData.RecordBufferSize = Convert.ToInt32(data.Substring(4, 4));

            // Same clamping as for collected records, and a second over 59 also becomes 0.
            int day = Convert.ToInt32(data.Substring(8, 2)) < 1 || Convert.ToInt32(data.Substring(8, 2)) > 31 ? 1 : Convert.ToInt32(data.Substring(8, 2));

            int month = Convert.ToInt32(data.Substring(10, 2)) < 1 || Convert.ToInt32(data.Substring(10, 2)) > 12 ? 1 : Convert.ToInt32(data.Substring(10, 2));

            int year = Convert.ToInt32((DateTime.Now.ToString("yyyy").Substring(0, 2)) + (data.Substring(12, 2)));

            int hour = Convert.ToInt32(data.Substring(14, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(14, 2));

            int minute = Convert.ToInt32(data.Substring(16, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(16, 2));

            int second = Convert.ToInt32(data.Substring(18, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(18, 2));

            messageData.CurrentDateTime = new DateTime(year, month, day, hour, minute, second);


            messageData.BatchAccess = CopBatchAccessTypeHelper.GetGenericType(data.Substring(20, 2));
            messageData.Actuation = CopActuationTypeHelper.GetGenericType(data.Substring(22, 2));
            messageData.SecondRelay = CopSecondRelayActuationTypeHelper.GetGenericType(data.Substring(24, 2));
            messageData.IntrusionSignalingEnabled = (data.Substring(26, 2) == "01");
            messageData.MaxDigitCount = Convert.ToInt32(data.Substring(28, 2));
            // Kept as the raw two-digit number, so "25" stays 25, ten times the 2.5 the config
            // encoder was given.
            messageData.ActuationTime = Convert.ToInt32(data.Substring(30, 2));
            messageData.FirmwareVersion = data.Substring(32, 4);
        }

        /// <summary>
        /// Both result codes decode to ResultData, and the raw type code tells success (0x81) from
        /// failure (0x82); the payload is ignored.
        /// </summary>
        private void DecodeMessageData(ResultData messageData, String data, Char type)
        {
            if (type == 0x081)
            {
                messageData.Status = ResultStatusType.Success;
            }
            else if (type == 0x82)
            {
                messageData.Status = ResultStatusType.Failure;
            }
        }
        #endregion
        #endregion

    }
}
