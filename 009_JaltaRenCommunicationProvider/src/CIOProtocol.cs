/*
 * Builds outgoing frames and parses incoming ones for a link whose fields are single characters.
 * EncodeMessage numbers software-controlled messages, looks up the type character and picks a
 * payload encoder by the runtime type of the message data through dynamic dispatch. Most payload
 * encoders build a digit string and pass it through Util.ConvertStringToBCD. DecodeMessage
 * collects received text in a buffer and walks it with a state machine: start char, type, number,
 * two length chars, payload, XOR checksum, stop char. It then creates the message from the type
 * table and fills its data through the matching DecodeMessageData overload. Both sides share
 * _messageNumber, the number last sent, which replies to software-controlled messages must match.
 */
namespace JaltaRen.Communication.Provider
{
    using JaltaRen.Communication.Common;
    using JaltaRen.Communication.Common.EnumType;
    using JaltaRen.Communication.Messages;
    using JaltaRen.SharedTypes.Enums;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class CIOProtocol : IHardwareProtocol
    {
        /// <summary>
        /// Starts at 255, so the byte wraps on the first GetNextMessageNumber call and the first
        /// frame number sent is 0.
        /// </summary>
        private byte _messageNumber = byte.MaxValue;
        private const char MESSAGE_START = 'ø';
        private const char MESSAGE_STOP = 'ð';
        /// <summary>
        /// Holds received text across DecodeMessage calls until a frame is decoded or dropped. Each
        /// instance must therefore be fed a single stream, in order.
        /// </summary>
        private StringBuilder _buffer = new StringBuilder();
        private Dictionary<char, MessageType> _decodeMessageTypeMapping = new Dictionary<char, MessageType>();
        private Dictionary<MessageType, char> _encodeMessageTypeMapping = new Dictionary<MessageType, char>();
        private const byte MAX_MESSAGE_NUMBER = 0xff;
        private const byte MIN_MESSAGE_NUMBER = 0;

        public CIOProtocol(CommunicationConfig config)
        {
            // The table is keyed by message type, so two types can share a char. StatusRequest and
            // SelectOperationMode both encode as 'Í', and SetGeneralConfig and SetOutputConfig
            // both encode as 'Â'. For these pairs the type char alone does not say which message
            // it was.
            this._encodeMessageTypeMapping.Add(MessageType.CollectRecord, '`');
            this._encodeMessageTypeMapping.Add(MessageType.SetDateTimeDST, 'Á');
            this._encodeMessageTypeMapping.Add(MessageType.SetGeneralConfig, 'Â');
            this._encodeMessageTypeMapping.Add(MessageType.SetIpGatewaySubnetMask, 'Ê');
            this._encodeMessageTypeMapping.Add(MessageType.SetMACAddress, 'Ë');
            this._encodeMessageTypeMapping.Add(MessageType.SendFirmwareOrBootloader, '\x0080');
            this._encodeMessageTypeMapping.Add(MessageType.SendSchedule, '\x0081');
            this._encodeMessageTypeMapping.Add(MessageType.SendMap, 'Ú');
            this._encodeMessageTypeMapping.Add(MessageType.StatusRequest, 'Í');
            this._encodeMessageTypeMapping.Add(MessageType.InquireStatus, 'Ó');
            this._encodeMessageTypeMapping.Add(MessageType.SelectOperationMode, 'Í');
            this._encodeMessageTypeMapping.Add(MessageType.CleanListOfExpressionsBoolean, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.SendDailySchedulesTable, 'É');
            this._encodeMessageTypeMapping.Add(MessageType.SendHolidaysTable, 'È');
            this._encodeMessageTypeMapping.Add(MessageType.SendActionsTable, 'Ä');
            this._encodeMessageTypeMapping.Add(MessageType.SendPeriodsTable, 'Æ');
            this._encodeMessageTypeMapping.Add(MessageType.SendExpressionsBooleanDefinition, 'Ç');
            this._encodeMessageTypeMapping.Add(MessageType.CleanEventList, 'Å');
            this._encodeMessageTypeMapping.Add(MessageType.AccessLiberation, 'Ã');
            this._encodeMessageTypeMapping.Add(MessageType.SetOutputConfig, 'Â');
            // Both '\0' and '\x0001' create a Response. DecodeMessageData(ResultData, ...)
            // receives the raw type char to tell them apart. A type char missing from this table
            // makes DecodeMessage drop the frame.
            this._decodeMessageTypeMapping.Add('\0', MessageType.Response);
            this._decodeMessageTypeMapping.Add('\x0001', MessageType.Response);
            this._decodeMessageTypeMapping.Add('@', MessageType.CollectRecordResponse);
            this._decodeMessageTypeMapping.Add('C', MessageType.EmptyData);
            this._decodeMessageTypeMapping.Add(' ', MessageType.OperationStatusResponse);
            this._decodeMessageTypeMapping.Add('0', MessageType.StatusResponse);
        }

        protected char EncodeMessageType(BaseMessage message)
        {
            if (this._encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return this._encodeMessageTypeMapping[message.Type];
            }
            // A message type with no entry is sent with '\0' as its type char rather than
            // throwing.
            return '\0';
        }

        private string EncodeMessageData(InquireStatusData messageData, int address)
        {
            // The inquire-status payload is the fixed digits "00" in BCD, whatever the message
            // holds.
            return Util.ConvertStringToBCD("00");
        }

        /// <summary>
        /// Frame layout: start 'ø', type char, number, length high char, length low char, payload,
        /// checksum, stop 'ð'. For example, a 3-char payload gives length chars 0 and 3, and a
        /// 300-char payload gives 1 and 44.
        /// </summary>
        public string EncodeMessage(BaseMessage message)
        {
            StringBuilder builder = new StringBuilder();
            // Only software-controlled messages get a fresh number, and that same number is what
            // DecodeMessage later requires on their replies. Other messages go out with whatever
            // Number they already carry.
            if (message.IsSoftwareControl)
            {
                message.Number = this.GetNextMessageNumber();
            }
            char messageType = this.EncodeMessageType(message);
            // Casting to dynamic makes the runtime choose the most specific EncodeMessageData
            // overload for the actual data type. A data type with no dedicated overload binds to
            // the IMessageData one and is sent with an empty payload.
            string encodedData = this.EncodeMessageData(message.Data as dynamic, message.Address);
            builder.Append(messageType);
            builder.Append(message.Number);
            builder.Append((char)(encodedData.Length / 0x100));
            builder.Append((char)(encodedData.Length % 0x100));
            builder.Append(encodedData);
            // The checksum is taken over type, number, length and payload. The start char is not
            // in the builder yet, so it stays out of the checksum. DecodeMessage verifies this
            // span by XOR-ing the same chars.
            builder.Append(Util.CalculateChecksum(builder.ToString()));
            builder.Append('ð');
            // Inserting the start char only now, at index 0, keeps it out of the checksum computed
            // above.
            builder.Insert(0, '\x00f8');
            return builder.ToString();
        }

        private string EncodeMessageData(IMessageData messageData, int address)
        {
            return string.Empty;
        }

        private string EncodeMessageData(SetDateTimeDSTData messageData, int address)
        {
            // The current date and time become 14 digits (day, month, four-digit year, hour,
            // minute, second) before BCD conversion.
            return Util.ConvertStringToBCD(messageData.CurrentDate.ToString("ddMMyyyyHHmmss"));
        }

        private string EncodeMessageData(SetDSTData messageData, int address)
        {
            // Five fixed two-digit groups come first, then the begin and end dates as yyyyMMdd
            // each. A missing date is sent as eight zeros. The whole 26-digit string is then
            // BCD-converted.
            StringBuilder builder = new StringBuilder();
            string prefix = string.Empty;
            builder.Append("00");
            builder.Append("00");
            builder.Append("10");
            builder.Append("00");
            builder.Append("08");
            builder.Append((messageData.DstDateBegin.HasValue ? messageData.DstDateBegin.Value.ToString("yyyyMMdd") : "00000000"));
            builder.Append((messageData.DstDateEnd.HasValue ? messageData.DstDateEnd.Value.ToString("yyyyMMdd") : "00000000"));
            return (prefix + Util.ConvertStringToBCD(builder.ToString()));
        }

        private string EncodeMessageData(SetGeneralConfigData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            string prefix = string.Empty;
            int addressMask = 0;
            // Address n sets bit n-1 of a 16-bit mask; for example, address 3 gives mask 4, sent
            // as chars 0 and 4. Address 0 or below leaves the mask at 0.
            if (messageData.Address > 0)
            {
                addressMask = 1 << (messageData.Address - 1);
            }
            // The two mask chars are prepended raw, while the configuration digits after them are
            // appended as plain text without BCD conversion.
            string header = string.Concat(new object[] { (prefix + ((char)(addressMask / 0x100))), ((char)(addressMask % 0x100)) });
            builder.Append("01");
            builder.Append("04");
            builder.Append("01");
            // QuiescentSignalType is nullable and is read through .Value, so it must be set, or
            // InvalidOperationException is thrown.
            builder.Append((messageData.QuiescentSignalType.Value == QuiescentSignalType.NeutralOrOpen) ? "00" : "01");
            builder.Append("01");
            builder.Append("08");
            builder.Append("01");
            // Debounce is left-padded to two digits, so 5 becomes "05". A value of 100 or more
            // yields three digits and lengthens the payload.
            builder.Append(messageData.Debounce.ToString().PadLeft(2, '0'));
            return (header + builder.ToString());
        }

        private string EncodeMessageData(SetIpGatewaySubnetMaskData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Ip, Gateway and SubnetMask must each split into at least four dot-separated parts,
            // or indexing throws IndexOutOfRangeException. Each part goes through
            // Util.ConvertIpOctectToString, in the order IP, gateway, mask.
            string[] ipParts = messageData.Ip.Split(new char[] { '.' });
            builder.Append(Util.ConvertIpOctectToString(ipParts[0]));
            builder.Append(Util.ConvertIpOctectToString(ipParts[1]));
            builder.Append(Util.ConvertIpOctectToString(ipParts[2]));
            builder.Append(Util.ConvertIpOctectToString(ipParts[3]));
            string[] gatewayParts = messageData.Gateway.Split(new char[] { '.' });
            builder.Append(Util.ConvertIpOctectToString(gatewayParts[0]));
            builder.Append(Util.ConvertIpOctectToString(gatewayParts[1]));
            builder.Append(Util.ConvertIpOctectToString(gatewayParts[2]));
            builder.Append(Util.ConvertIpOctectToString(gatewayParts[3]));
            string[] maskParts = messageData.SubnetMask.Split(new char[] { '.' });
            builder.Append(Util.ConvertIpOctectToString(maskParts[0]));
            builder.Append(Util.ConvertIpOctectToString(maskParts[1]));
            builder.Append(Util.ConvertIpOctectToString(maskParts[2]));
            builder.Append(Util.ConvertIpOctectToString(maskParts[3]));
            return builder.ToString();
        }

        private string EncodeMessageData(SetMapOfTerminalsData messageData, int address)
        {
            int map = 0;
            // Null data encodes an empty map of two zero chars.
            if (messageData != null)
            {
                foreach (int terminalAddress in messageData.Addresses)
                {
                    // Bits are added rather than OR-ed, so a repeated address adds its bit again;
                    // for example, {1, 1} gives 2, the bit for address 2. Addresses {1, 3} give 1
                    // + 4 = 5.
                    map += 1 << (terminalAddress - 1);
                }
            }
            StringBuilder builder = new StringBuilder();
            // Two chars hold a 16-bit map, split as high and low bytes. An address above 16 makes
            // the high char exceed 255.
            builder.Append((char)(map / 0x100));
            builder.Append((char)(map % 0x100));
            return builder.ToString();
        }

        private string EncodeMessageData(SetMACAddressData messageData, int address)
        {
            // Colons are stripped first, so "AA:BB:..." reaches Util.ConvertMACAddressToHexa as
            // one run of hex digits.
            return Util.ConvertMACAddressToHexa(messageData.MACAddress.Replace(":", ""));
        }

        private string EncodeMessageData(SendFirmwareOrBootloaderData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // The total packet count and then the packet index are each sent as a high and low
            // char pair, followed by the raw, unconverted content.
            builder.Append((char)(messageData.TotalPackets / 0x100));
            builder.Append((char)(messageData.TotalPackets % 0x100));
            builder.Append((char)(messageData.NumPacket / 0x100));
            builder.Append((char)(messageData.NumPacket % 0x100));
            builder.Append(messageData.Content);
            return builder.ToString();
        }

        private string EncodeMessageData(CleanListOfExpressionsBooleanData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // The list type goes through CIOListOfExpressionsBooleanExcludeTypeHelper to its
            // device code, and that code alone forms the BCD payload.
            builder.Append(Util.ConvertStringToBCD(CIOListOfExpressionsBooleanExcludeTypeHelper.GetSpecificType(messageData.ListOfExpressionsBooleanType)));
            return builder.ToString();
        }

        private string EncodeMessageData(SetOutputConfigData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Five helper codes are written in a fixed order, then the pulse duration. The order
            // must not change, because the digits are BCD-converted as a single string.
            builder.Append(CIOOutputTypeHelper.GetSpecificType(messageData.OutputType));
            builder.Append(CIOBehaviorOutputTypeHelper.GetSpecificType(messageData.BehaviorOutputType));
            builder.Append(CIOPulseTypeHelper.GetSpecificType(messageData.PulseType));
            builder.Append(CIOTransitionTypeHelper.GetSpecificType(messageData.TransitionType));
            builder.Append(CIOPulseDurationResetTypeHelper.GetSpecificType(messageData.PulseDurationResetType));
            // The duration is capped at 9999 ms so it fits four digits; 12000 is sent as "9999".
            // The cap is written back into the message data, so the caller sees the changed value.
            if (messageData.DurationPulseInMilliseconds > 0x270f)
            {
                messageData.DurationPulseInMilliseconds = 0x270f;
            }
            builder.Append(messageData.DurationPulseInMilliseconds.ToString().PadLeft(4, '0'));
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SetStateOutputData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(CIOOutputTypeHelper.GetSpecificType(messageData.OutputType));
            builder.Append(CIOStatusOutputTypeHelper.GetSpecificType(messageData.StatusOutputType));
            // Same idea with eight digits: 0x5f5e0ff is 99,999,999, the largest value that fits,
            // and the cap is stored back into the data.
            if (messageData.DurationPulseInMilliseconds > 0x5f5e0ffL)
            {
                messageData.DurationPulseInMilliseconds = 0x5f5e0ff;
            }
            builder.Append(messageData.DurationPulseInMilliseconds.ToString().PadLeft(8, '0'));
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SendDailySchedulesTableData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // "HH" is the 24-hour format in .NET. For example, 13:00 is written as "13".
            string timeFormat = "HHmmss";
            // Code (4 digits) plus six begin/end pairs of six digits each gives 76 digits before
            // BCD conversion.
            builder.Append(messageData.Code.ToString().PadLeft(4, '0'));
            builder.Append(messageData.BeginInterval1.ToString(timeFormat));
            builder.Append(messageData.EndInterval1.ToString(timeFormat));
            builder.Append(messageData.BeginInterval2.ToString(timeFormat));
            builder.Append(messageData.EndInterval2.ToString(timeFormat));
            builder.Append(messageData.BeginInterval3.ToString(timeFormat));
            builder.Append(messageData.EndInterval3.ToString(timeFormat));
            builder.Append(messageData.BeginInterval4.ToString(timeFormat));
            builder.Append(messageData.EndInterval4.ToString(timeFormat));
            builder.Append(messageData.BeginInterval5.ToString(timeFormat));
            builder.Append(messageData.EndInterval5.ToString(timeFormat));
            builder.Append(messageData.BeginInterval6.ToString(timeFormat));
            builder.Append(messageData.EndInterval6.ToString(timeFormat));
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SendHolidaysTableData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Each of code, day and month is padded to two digits, for example code 7 on day 5 of
            // month 3 gives "070503". A value of 100 or more would widen its field.
            builder.Append(messageData.Code.ToString().PadLeft(2, '0'));
            builder.Append(messageData.Day.ToString().PadLeft(2, '0'));
            builder.Append(messageData.Month.ToString().PadLeft(2, '0'));
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SendActionsTableData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Code (2 digits), output type code, boolean-expression code (2 digits), period code
            // (4 digits), in that order.
            builder.Append(messageData.Code.ToString().PadLeft(2, '0'));
            builder.Append(CIOOutputTypeHelper.GetSpecificType(messageData.OutputType));
            builder.Append(messageData.ExpressionBooleanCode.ToString().PadLeft(2, '0'));
            builder.Append(messageData.PeriodCode.ToString().PadLeft(4, '0'));
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SendPeriodsTableData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Code (4 digits) and period type come first. A Variable table then adds the schedule
            // count (2 digits) and the period start as ddMMyy before the schedule codes. Any other
            // table type sends only the codes. For example, a Variable table with 3 schedules adds
            // 2 + 6 + 12 digits.
            builder.Append(messageData.Code.ToString().PadLeft(4, '0'));
            builder.Append(CIOPeriodTableTypeHelper.GetSpecificType(messageData.PeriodTableType));
            int count = messageData.CodeDailySchedulesList.Count;
            if (messageData.PeriodTableType == SharedTypes.Enums.PeriodTableTypeEnum.Variable)
            {
                builder.Append(count.ToString().PadLeft(2, '0'));
                builder.Append(messageData.DateTimeBeginOfPeriod.ToString("ddMMyy"));
                for (int i = 0; i < count; i++)
                {
                    if (i < count)
                    {
                        builder.Append(messageData.CodeDailySchedulesList[i].ToString().PadLeft(4, '0'));
                    }
                }
            }
            else
            {
                for (int j = 0; j < count; j++)
                {
                    // Every schedule code is padded to four digits with no count in front, so the
                    // receiver must know the count from the period type.
                    builder.Append(messageData.CodeDailySchedulesList[j].ToString().PadLeft(4, '0'));
                }
            }
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private string EncodeMessageData(SendExpressionsBooleanTableData messageData, int address)
        {
            StringBuilder builder = new StringBuilder();
            // Code (2 digits), expression type code, term count (2 digits), then each term's
            // CodeForTable as four digits. More than 99 terms would make the count three digits.
            builder.Append(messageData.Code.ToString().PadLeft(2, '0'));
            builder.Append(CIOExpressionsBooleanTypeHelper.GetSpecificType(messageData.ExpressionsBooleanType));
            int count = messageData.TermsList.Count;
            builder.Append(count.ToString().PadLeft(2, '0'));
            for (int i = 0; i < count; i++)
            {
                builder.Append(messageData.TermsList[i].CodeForTable.ToString().PadLeft(4, '0'));
            }
            return Util.ConvertStringToBCD(builder.ToString());
        }

        private char GetNextMessageNumber()
        {
            // The cast back to byte wraps 255 to 0, so numbers cycle through 0–255. The value is
            // stored before returning because DecodeMessage matches replies against it.
            this._messageNumber = (byte) (this._messageNumber + 1);
            if ((this._messageNumber < 0) || (this._messageNumber > 0xff))
            {
                this._messageNumber = 0;
            }
            return (char) this._messageNumber;
        }

        /// <summary>
        /// Returns null until a stop char has arrived. The whole buffer is then rescanned from the
        /// start on every call, and the first valid frame in it is returned.
        /// </summary>
        public BaseMessage DecodeMessage(string data)
        {
            this._buffer.Append(data);
            // Nothing is parsed until a stop char has arrived; partial data just accumulates.
            if (this._buffer.ToString().IndexOf('ð') == -1)
            {
                return null;
            }
            BaseMessage message = null;
            object messageData = null;
            int state = 0;
            int checksum = 0;
            char typeCode = '\uffff';
            char receivedMessageNumber = '\uffff';
            int dataLength = 0;
            bool decoded = false;
            int consumed = 0;
            StringBuilder builder = new StringBuilder();
            // The scan ends at the first accepted message, so later frames in the buffer wait for
            // another call.
            for (int i = 0; i < this._buffer.Length && message == null; i++)
            {
                BaseMessage received;
                switch (state)
                {
                    case 0:
                    {
                        // Any char other than the start char is skipped while hunting. A start
                        // char resets every per-frame accumulator, so a new frame starts clean
                        // after a failed one.
                        if (this._buffer[i] == '\x00f8')
                        {
                            checksum = 0;
                            typeCode = '\uffff';
                            receivedMessageNumber = '\uffff';
                            dataLength = 0;
                            builder.Clear();
                            state++;
                        }
                        continue;
                    }
                    case 1:
                    {
                        // The type char, the number and both length chars are each folded into the
                        // XOR checksum as they are read.
                        typeCode = this._buffer[i];
                        checksum ^= this._buffer[i];
                        state++;
                        continue;
                    }
                    case 2:
                    {
                        receivedMessageNumber = this._buffer[i];
                        checksum ^= this._buffer[i];
                        state++;
                        continue;
                    }
                    case 3:
                    {
                        // The length is big-endian over two chars: chars 1 and 44 give 256 + 44 =
                        // 300 payload chars.
                        dataLength = this._buffer[i] * 0x100;
                        checksum ^= this._buffer[i];
                        state++;
                        continue;
                    }
                    case 4:
                    {
                        dataLength += this._buffer[i];
                        checksum ^= this._buffer[i];
                        // A zero length jumps straight to the checksum state, because state 5
                        // would otherwise need one payload char before it could advance.
                        if (dataLength == 0)
                        {
                            state = 6;
                            continue;
                        }
                        state++;
                        continue;
                    }
                    case 5:
                    {
                        builder.Append(this._buffer[i]);
                        checksum ^= this._buffer[i];
                        // Payload chars are collected until their count equals the announced
                        // length. This is a count, not a search for the stop char, so the payload
                        // may contain 'ð' or 'ø'.
                        if (builder.Length == dataLength)
                        {
                            state++;
                        }
                        continue;
                    }
                    case 6:
                    {
                        // The received checksum char must equal the running XOR. On mismatch the
                        // frame is abandoned and the scan goes back to hunting for a start char
                        // from the next position.
                        if (this._buffer[i] == checksum)
                        {
                            state++;
                        }
                        else
                        {
                            state = 0;
                        }
                        continue;
                    }
                    case 7:
                        break;

                    default:
                    {
                        continue;
                    }
                }
                // Only state 7 reaches here, one char after a valid checksum. That char must be
                // the stop char '\x00f0' ('ð'); anything else falls through to the reset below and
                // the frame is dropped.
                if (this._buffer[i] == '\x00f0')
                {
                    try
                    {
                        // An unknown type char throws KeyNotFoundException from the table lookup.
                        // It is caught, logged, and the scan resumes in hunting state.
                        received = MessageFactory.Create(this._decodeMessageTypeMapping[typeCode]);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", exception.Message);
                        state = 0;
                        continue;
                    }
                    // Replies to software-controlled messages are kept only if their number equals
                    // the last number sent. Mismatched ones are dropped silently and the scan goes
                    // on, although the buffer may still be cleared below.
                    if (!received.IsSoftwareControl || (receivedMessageNumber == this._messageNumber))
                    {
                        received.Number = receivedMessageNumber;
                        messageData = received.Data;
                        // Dynamic dispatch picks the DecodeMessageData overload by the runtime
                        // type of the new message's data. The raw payload and type char are passed
                        // along. Exceptions thrown here are not caught and leave DecodeMessage.
                        this.DecodeMessageData(messageData as dynamic, builder.ToString(), typeCode);
                        received.Address = 0;
                        message = received;
                        decoded = true;
                        // Marks the buffer prefix to remove: everything up to and including this
                        // stop char.
                        consumed = i + 1;
                    }
                }
                state = 0;
            }
            // Once a frame decodes, the buffer is trimmed up to its end and what follows waits for
            // the next call. Otherwise it is kept only while a frame is still incomplete: when the
            // scan ends outside a payload, everything including trailing bytes is cleared.
            if (decoded)
            {
                this._buffer.Remove(0, consumed);
            }
            else if (builder.Length == dataLength)
            {
                this._buffer.Clear();
            }
            return message;
        }

        private void DecodeMessageData(IMessageData messageData, string data, char type)
        {
        }

        private void DecodeMessageData(CollectRecordData messageData, string data, char type)
        {
            int position = 0;
            int recordCount = 0;
            // After BCD conversion the payload is a digit string. Block number is digits 0–1,
            // digits 2–3 are not read, and the record count is digits 4–5.
            data = Util.ConvertBCDToString(data);
            messageData.BlockNumber = Convert.ToInt32(data.Substring(0, 2));
            recordCount = Convert.ToInt32(data.Substring(4, 2));
            messageData.RecordQuantity = recordCount;
            if (recordCount > 0)
            {
                position = 6;
                // Records start at digit 6, 18 digits apart, for example at 6, 24, 42. The fields
                // read take 16 of those digits: sensor 2, date ddMMyy 6, time HHmmss 6, event 2.
                for (int i = 1; i <= recordCount; i++)
                {
                    RecordVO item = new RecordVO();
                    int recordStart = position;
                    try
                    {
                        item.SensorNumber = Convert.ToInt32(data.Substring(recordStart, 2));
                        int fieldIndex = position + 2;
                        string datePart = data.Substring(fieldIndex, 6);
                        string timePart = data.Substring(fieldIndex + 6, 6);
                        AccessEventType accessEvent = CIOAccessEventTypeHelper.GetGenericType(data.Substring(fieldIndex + 12, 2));
                        int day = Convert.ToInt32(datePart.Substring(0, 2));
                        int month = Convert.ToInt32(datePart.Substring(2, 2));
                        // The two-digit year gets the century digits of the machine's current year
                        // in front of it.
                        int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + datePart.Substring(4, 2));
                        int hour = Convert.ToInt32(timePart.Substring(0, 2));
                        int minute = Convert.ToInt32(timePart.Substring(2, 2));
                        int second = Convert.ToInt32(timePart.Substring(4, 2));
                        // Out-of-range day, month, hour and minute are clamped to 1, 1, 0 and 0.
                        // Seconds are not clamped, and a day too large for its month is not
                        // caught, so these still throw in the DateTime constructor.
                        if ((day < 1) || (day > 0x1f))
                        {
                            day = 1;
                        }
                        if ((month < 1) || (month > 12))
                        {
                            month = 1;
                        }
                        if (hour > 0x17)
                        {
                            hour = 0;
                        }
                        if (minute > 0x3b)
                        {
                            minute = 0;
                        }
                        item.AccessDateTime = new DateTime(year, month, day, hour, minute, second);
                        item.AccessEvent = accessEvent;
                    }
                    catch (Exception exception)
                    {
                        // A bad record keeps its exception in Error and is still added, so
                        // RecordQuantity and Records.Count stay equal and the remaining records
                        // are still parsed.
                        item.Error = exception;
                    }
                    messageData.Records.Add(item);
                    // The next record position comes from recordStart, not from how far the parse
                    // got, so one failing record does not shift the following ones.
                    position = recordStart + 0x12;
                }
            }
        }

        private void DecodeMessageData(EmptyData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);
            int index = 0;
            // Digits 0–1 equal to "01" mean a record exists. Digits 2–3 equal to "01" mean Debug
            // mode; any other value means Normal.
            messageData.ExistsRecord = data.Substring(0, 2) == "01";
            messageData.OperationModeType = (data.Substring(2, 2) == "01") ? EquipmentModeTypeEnum.Debug : EquipmentModeTypeEnum.Normal;
            // Digits 4–19 hold eight two-digit input codes, numbered 1–8 in the dictionary. Codes
            // without a mapping in CIOInputStatusTypeHelper throw KeyNotFoundException.
            string inputs = data.Substring(4, 0x10);
            messageData.InputsDigitalStatusType = new Dictionary<int, InputDigitalStatusTypeEnum>();
            for (index = 0; index < 8; index++)
            {
                messageData.InputsDigitalStatusType.Add(index + 1, CIOInputStatusTypeHelper.GetGenericType(inputs.Substring(index * 2, 2)));
            }
            // Digits 20–27 hold four two-digit output codes, numbered 1–4. The payload therefore
            // needs at least 28 digits, or Substring throws.
            string outputs = data.Substring(20, 8);
            messageData.OutputsDigitalStatusType = new Dictionary<int, OutputDigitalStatusTypeEnum>();
            for (index = 0; index < 4; index++)
            {
                messageData.OutputsDigitalStatusType.Add(index + 1, CIOOutputStatusTypeHelper.GetGenericType(outputs.Substring(index * 2, 2)));
            }
        }

        private void DecodeMessageData(OperationStatusResponseData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);
            // "00" maps to Firmware, "01" to Bootloader, and any other code leaves the mode null.
            // Digits 2–9 are copied as the bootloader version text.
            if (data.Substring(0, 2) == "00")
            {
                messageData.OperationModeType = EquipmentModeTypeEnum.Firmware;
            }
            else if (data.Substring(0, 2) == "01")
            {
                messageData.OperationModeType = EquipmentModeTypeEnum.Bootloader;
            }
            else
            {
                messageData.OperationModeType = null;
            }
            messageData.BootloaderVersion = data.Substring(2, 8);
        }

        private void DecodeMessageData(StatusResponseData messageData, string data, char type)
        {
            int fieldLength = 0;
            int valueIndex = 0;
            data = Util.ConvertBCDToString(data);
            // Fields start at digit 2. Each field has a tag at i, two unread digits, a length in
            // bytes at i+4, and a value at i+6. The length is doubled into digits; for example, at
            // i = 2 a length of "07" gives 14 digits with the value at 8, and the next field
            // starts at 22.
            for (int i = 2; i < data.Length; i = valueIndex + fieldLength)
            {
                fieldLength = 2 * Convert.ToInt32(data.Substring(i + 4, 2));
                valueIndex = i + 6;
                string tag = data.Substring(i, 2);
                switch (tag)
                {
                    case "40":
                    {
                        // Tag "40" holds a 14-digit ddMMyyyyHHmmss timestamp, clamped the same way
                        // as collected records. Tags "41" and "44" are copied as version text, and
                        // unknown tags are skipped by their length.
                        int day = Convert.ToInt32(data.Substring(valueIndex, 2));
                        int month = Convert.ToInt32(data.Substring(valueIndex + 2, 2));
                        int year = Convert.ToInt32(data.Substring(valueIndex + 4, 4));
                        int hour = Convert.ToInt32(data.Substring(valueIndex + 8, 2));
                        int minute = Convert.ToInt32(data.Substring(valueIndex + 10, 2));
                        int second = Convert.ToInt32(data.Substring(valueIndex + 12, 2));
                        if ((day < 1) || (day > 0x1f))
                        {
                            day = 1;
                        }
                        if ((month < 1) || (month > 12))
                        {
                            month = 1;
                        }
                        if (hour > 0x17)
                        {
                            hour = 0;
                        }
                        if (minute > 0x3b)
                        {
                            minute = 0;
                        }
                        messageData.CurrentDateTime = new DateTime(year, month, day, hour, minute, second);
                        break;
                    }
                    case "41":
                        messageData.FirmwareVersion = data.Substring(valueIndex, fieldLength);
                        break;

                    case "44":
                        messageData.BootloaderVersion = data.Substring(valueIndex, fieldLength);
                        break;

                    default:
                        break;
                }
            }
        }

        private void DecodeMessageData(ResultData messageData, string data, char type)
        {
            // The status comes only from the frame's type char: '\0' means Success and '\x0001'
            // means Error. Any other type char leaves Status unchanged.
            if (type == '\0')
            {
                messageData.Status = ResultStatusType.Success;
            }
            else if (type == '\x0001')
            {
                messageData.Status = ResultStatusType.Error;
            }
        }

    }
}
