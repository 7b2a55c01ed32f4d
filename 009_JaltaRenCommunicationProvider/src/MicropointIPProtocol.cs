/*
 * Implements a text frame protocol for an access-control device. Outgoing messages become START, a
 * three-digit address, one sequence character, a one- or two-character type code, type-specific
 * data, STOP and a checksum character. Incoming text is buffered until such a frame can be parsed
 * back into a message. In both directions the per-type encoder or decoder is picked by dynamic
 * dispatch on the runtime type of the message's Data, falling back to overloads that take
 * IMessageData. The instance keeps state across calls: the last sequence number sent, the
 * end-of-access handshake, a cache of twenty function definitions and the last actuation type
 * sent.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Entities;
using JaltaRen.Communication.Messages;
#endregion

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Serves one device address, taken from the first hardware config; DecodeMessage ignores
    /// frames whose address field holds a different number.
    /// </summary>
    public class MicropointIPProtocol : IHardwareProtocol
    {

        /// <summary>
        /// Opens every frame; DecodeMessage looks for the last one before the last STOP.
        /// </summary>
        private const char MESSAGE_START = (char)1;
        /// <summary>
        /// Closes the frame body and is followed by the checksum character, so a frame is complete
        /// only once one more character has arrived after it.
        /// </summary>
        private const char MESSAGE_STOP = (char)3;
        /// <summary>
        /// Sequence characters come from 96..111 inclusive; see GetNextMessageNumber for how the
        /// value wraps.
        /// </summary>
        private const byte MIN_MESSAGE_NUMBER = 96;
        private const byte MAX_MESSAGE_NUMBER = 111;
        /// <summary>
        /// Count of programmable functions, also used as the 20-character width for display text
        /// and function text.
        /// </summary>
        private const int NUMBER_OF_FUNCTIONS = 20;
        /// <summary>
        /// Compared with the three-digit address field of each received frame.
        /// </summary>
        private int _address;
        /// <summary>
        /// Width that credential codes are left-padded to with zeros.
        /// </summary>
        private int _maxDigitCount;
        /// <summary>
        /// Starts one below MIN_MESSAGE_NUMBER so the first number issued is 96; afterwards it
        /// holds the last number sent, which DecodeMessage compares against replies to
        /// software-controlled messages.
        /// </summary>
        private byte _messageNumber = 95;
        /// <summary>
        /// Accumulates received fragments until a whole frame is present; cleared once a frame is
        /// decoded or found malformed.
        /// </summary>
        private StringBuilder _buffer = new StringBuilder();
        /// <summary>
        /// Type codes that don't depend on the data; other message types get their code from the
        /// data-based EncodeMessageType overloads.
        /// </summary>
        private Dictionary<MessageType, string> _encodeMessageTypeMapping = new Dictionary<MessageType, string>();
        /// <summary>
        /// Keys are the only type codes accepted from the device; a frame with any other code is
        /// discarded.
        /// </summary>
        private Dictionary<string, MessageType> _decodeMessageTypeMapping = new Dictionary<string, MessageType>();
        /// <summary>
        /// Last actuation sent in a general configuration; the status decoder reports this value
        /// because it reads no actuation from the device's reply.
        /// </summary>
        private ActuationTypeEnum _actuationType;
        /// <summary>
        /// Set when a non-denied access response is encoded; while it is set, the next 'r' frame is
        /// decoded as an Ack.
        /// </summary>
        private bool _endAccess;
        /// <summary>
        /// Credential code of the last decoded access inquiry, copied into the following
        /// end-of-access message and then reset.
        /// </summary>
        private string _code = string.Empty;
        /// <summary>
        /// Local copy of the twenty function definitions, indexed by function code minus one; each
        /// AddFunction frame carries a whole group of five, and the four unchanged entries come
        /// from here.
        /// </summary>
        private FunctionVO[] _function = new FunctionVO[NUMBER_OF_FUNCTIONS];

        public MicropointIPProtocol(CommunicationConfig config)
        {
            // Only the first hardware config is read.
            _address = config.HardwareConfigs[0].Address;
            _maxDigitCount = config.HardwareConfigs[0].MaxDigitCount;

            //Inicializa os dados da função
            for (int i = 1; i <= NUMBER_OF_FUNCTIONS; i++)
            {
                // Default text is exactly 20 characters, e.g. '**** FUNCAO  07 ****' for i = 7;
                // the flag given by i == 1 is on for function 1 only.
                _function[i - 1] = new FunctionVO(i.ToString(), "**** FUNCAO  " + i.ToString().PadLeft(2, '0') + " ****", true, true, true,
                                                  true, false, true, false, true, true, true, true, true, i == 1, false);
            }
            // ActivateOrDeactivate, DST, access-response, ack and function messages are not listed
            // here, so their codes come from the data-based overloads.
            _encodeMessageTypeMapping.Add(MessageType.AlternativeCommand, "H0");
            _encodeMessageTypeMapping.Add(MessageType.CancelSeeRecord, "C0");
            _encodeMessageTypeMapping.Add(MessageType.CollectRecord, "I4");
            _encodeMessageTypeMapping.Add(MessageType.CollectRecords, "L4");
            _encodeMessageTypeMapping.Add(MessageType.DeleteCredentialList, "C6");
            _encodeMessageTypeMapping.Add(MessageType.EndAccessCommand, "L1");
            _encodeMessageTypeMapping.Add(MessageType.ReportStatus, "L0");
            _encodeMessageTypeMapping.Add(MessageType.StatusRequest, "L3");
            // r, s and t are the only one-character codes, which DecodeMessage relies on when it
            // decides the type length; s and t both decode as an access inquiry and are told apart
            // by the data decoder.
            _decodeMessageTypeMapping.Add("r", MessageType.EndAccess);
            _decodeMessageTypeMapping.Add("s", MessageType.InquireAccess);
            _decodeMessageTypeMapping.Add("t", MessageType.InquireAccess);
            _decodeMessageTypeMapping.Add("i0", MessageType.StatusResponse);
            _decodeMessageTypeMapping.Add("c1", MessageType.Result);
            _decodeMessageTypeMapping.Add("c0", MessageType.Result);
            _decodeMessageTypeMapping.Add("i1", MessageType.CollectRecordResponse);
        }

        #region Private Methods

        /// <summary>
        /// Gets the next value used to compounded the messages
        /// </summary>
        /// <returns></returns>
        private char GetNextMessageNumber()
        {
            _messageNumber++;
            // Increment, then wrap: the first call gives 96, calls go up to 111, and the call
            // after 111 gives 97, so later cycles run 97..111.
            if (_messageNumber < MIN_MESSAGE_NUMBER || _messageNumber > MAX_MESSAGE_NUMBER)
            {
                _messageNumber = 97;
            }

            return (char)_messageNumber;
        }

        /// <summary>
        /// Copies every flag and the text from the message into the cached entry for functionCode
        /// (1..20); the text is stored without accents, and EncodeMessageData later pads or cuts it
        /// to 20 characters.
        /// </summary>
        private void UpdateFunction(int functionCode, AddFunctionData messageData)
        {
            _function[functionCode - 1].ActivateFunction = messageData.ActivateFunction;
            _function[functionCode - 1].AllowAccessThroughKeyboard = messageData.AllowAccessThroughKeyboard;
            _function[functionCode - 1].ProtectedFunction = messageData.ProtectedFunction;
            _function[functionCode - 1].InquireCardList = messageData.InquireCardList;
            _function[functionCode - 1].RespectActuation = messageData.RespectActuation;
            _function[functionCode - 1].StoreBlockedRecords = messageData.StoreBlockedRecords;
            _function[functionCode - 1].CheckVersion = messageData.CheckVersion;
            _function[functionCode - 1].CheckMessage = messageData.CheckMessage;
            _function[functionCode - 1].CheckPassword = messageData.CheckPassword;
            _function[functionCode - 1].CheckTimeSlot = messageData.CheckTimeSlot;
            _function[functionCode - 1].CheckInquireAccess = messageData.CheckInquireAccess;
            _function[functionCode - 1].StoreAllowedRecords = messageData.StoreAllowedRecords;
            _function[functionCode - 1].CallbackFunction = messageData.CallbackFunction;
            _function[functionCode - 1].PermanentFunction = messageData.PermanentFunction;
            _function[functionCode - 1].Text = StringUtil.RemoveAccents(messageData.Text);
        }
        #endregion

        #region IHardwareProtocol Members

        /// <summary>
        /// Encode message to be sent
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public string EncodeMessage(BaseMessage message)
        {
            // Software-controlled messages, and DeleteRecords messages with no number, get a fresh
            // sequence character; other messages keep the number already set on them.
            if (message.IsSoftwareControl || (message.Type == MessageType.DeleteRecords && message.Number == 0))
            {
                message.Number = GetNextMessageNumber();
            }

            // The type is encoded before the data, so a change EncodeMessageType makes to the data
            // (Allowed rewritten to AllowedAndRecord) is already visible to the data encoder.
            string messageType = EncodeMessageType(message);
            // Dynamic dispatch picks the EncodeMessageData overload for the runtime type of Data;
            // types without their own overload reach the IMessageData overload and send no data.
            string messageData = EncodeMessageData((dynamic)message.Data);
            StringBuilder encodedMessage = new StringBuilder();

            // Address is left-padded to three digits, e.g. 7 becomes '007', the three characters
            // DecodeMessage parses back.
            encodedMessage.Append(message.Address.ToString().PadLeft(3, '0'));
            encodedMessage.Append(message.Number);
            encodedMessage.Append(messageType);
            encodedMessage.Append(messageData);
            // Checksum input is address through data, without START or STOP, the same span
            // DecodeMessage checks.
            char crc = Util.CalculateChecksum(encodedMessage.ToString());

            //Adjunta o fim da mensagem e o crc ao final
            encodedMessage.Append(MESSAGE_STOP);
            // Final layout: START, address, number, type, data, STOP, checksum.
            encodedMessage.Append(crc);

            //Adjunta o início da mensagem no comeco da mesma
            encodedMessage.Insert(0, MESSAGE_START);

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Encodes a message type.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private string EncodeMessageType(BaseMessage message)
        {
            // The fixed mapping is tried first; unmapped types are encoded from their data.
            if (this._encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return this._encodeMessageTypeMapping[message.Type];
            }

            // Dispatches on the runtime type of Data to the overloads below.
            return EncodeMessageType((dynamic)message.Data);
        }

        /// <summary>
        /// Access responses use control characters 16 to 19 as their type code; an unlisted
        /// response type yields an empty code.
        /// </summary>
        private string EncodeMessageType(AccessResponseData messageData)
        {
            string messageDataEncoded = string.Empty;

            switch (messageData.AccessResponseType)
            {
                case AccessResponseType.Allowed:
                    // Allowed with StoreCard goes out as AllowedAndRecord (18), and the data is
                    // rewritten to that type so the caller sees the value actually sent.
                    if (!messageData.StoreCard)
                        messageDataEncoded = Convert.ToString((char)16);
                    else
                    {
                        messageDataEncoded = Convert.ToString((char)18);
                        messageData.AccessResponseType = AccessResponseType.AllowedAndRecord;
                    }
                    break;

                case AccessResponseType.Denied:
                    messageDataEncoded = Convert.ToString((char)17);
                    break;

                case AccessResponseType.AllowedAndRecord:
                    messageDataEncoded = Convert.ToString((char)18);
                    break;

                case AccessResponseType.BlockedAndRecord:
                    messageDataEncoded = Convert.ToString((char)19);
                    break;

                default:
                    break;
            }

            return messageDataEncoded;
        }

        /// <summary>
        /// Ack, Nak and Nop become the single letters P, Q and R; other values give an empty code.
        /// </summary>
        private string EncodeMessageType(AckData messageData)
        {
            string result = string.Empty;

            switch (messageData.DefaultMessage)
            {
                case DefaultMessageType.Ack:
                    result = "P";
                    break;
                case DefaultMessageType.Nak:
                    result = "Q";
                    break;
                case DefaultMessageType.Nop:
                    result = "R";
                    break;
                default:
                    break;
            }

            return result;
        }

        private string EncodeMessageType(ActivateOrDeactivateEquipmentData messageData)
        {
            // The type code is whatever string the data carries.
            return messageData.AlternativeCommand;
        }

        /// <summary>
        /// H1 when both DST dates are set, H2 otherwise; the SetDSTData data encoder tests the same
        /// condition, so H2 always goes out with empty data.
        /// </summary>
        private string EncodeMessageType(SetDSTData message)
        {
            string result = string.Empty;
            if (message.DstDateBegin != null && message.DstDateEnd != null)
            {
                result = "H1";
            }
            else
            {
                result = "H2";
            }
            return result;
        }

        private string EncodeMessageType(AddFunctionData messageData)
        {
            string result = string.Empty;
            // The code picks the group of five functions it belongs to: 1-5 C1, 6-10 C2, 11-15 C3,
            // 16-20 C4; e.g. code 12 gives C3. Convert.ToInt32 throws on a non-numeric code.
            int code = Convert.ToInt32(messageData.Code);

            if (code >= 1 && code <= 5)
            {
                result = "C1";
            }
            else if (code >= 6 && code <= 10)
            {
                result = "C2";
            }
            else if (code >= 11 && code <= 15)
            {
                result = "C3";
            }
            else if (code >= 16 && code <= NUMBER_OF_FUNCTIONS)
            {
                result = "C4";
            }

            return result;
        }

        /// <summary>
        /// Encodes the message data.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <returns></returns>
        private string EncodeMessageData(IMessageData messageData)
        {            
            // Fallback for data types without their own overload; such frames carry only address,
            // number and type.
            return string.Empty;
        }

        private string EncodeMessageData(AccessResponseData messageData)
        {
            // Any response other than Denied expects a later end-of-access reply. The next
            // incoming "r" is decoded as an Ack (see CreateMessage).
            if (messageData.AccessResponseType != AccessResponseType.Denied)
            {
                _endAccess = true;
            }

            // Display text is formatted with width 20 and space padding on the right, written back
            // into the data, and sent with accents removed.
            messageData.MessageToDisplay = StringUtil.FormattingMessageToDisplay(messageData.MessageToDisplay, NUMBER_OF_FUNCTIONS, ' ', PadSideType.Right);
            return StringUtil.RemoveAccents(messageData.MessageToDisplay);
        }

        private string EncodeMessageData(AddCredentialData messageData)
        {
            StringBuilder encodedMsg = new StringBuilder();
            // The command character starts at 64 ('@'), gains 16 when a version is sent and 4 when
            // a password is sent, e.g. both present gives 84 ('T'). It is inserted at the front
            // last because it depends on those optional fields. The type character is 64, or 65
            // ('A') when ListStatus is set.
            int command = 64;
            int type = 64;

            encodedMsg.Append(Convert.ToChar(messageData.ListStatus ? ++type : type));
            encodedMsg.Append("????");
            encodedMsg.Append(messageData.Code.PadLeft(this._maxDigitCount, '0'));
            // Version and password fields appear only when the list uses them; a listed but
            // missing value is sent as '?' or '????' and leaves its command bit clear.
            if (messageData.ListVersion)
            {
                if (messageData.Version != null)
                {
                    encodedMsg.Append(messageData.Version);
                    command += 16;
                }
                else
                {
                    encodedMsg.Append("?");
                }
            }
            if (messageData.ListPassword)
            {
                if (!string.IsNullOrEmpty(messageData.Password))
                {
                    encodedMsg.Append(messageData.Password);
                    command += 4;
                }
                else
                {
                    encodedMsg.Append("????");
                }
            }

            encodedMsg.Insert(0, Convert.ToChar(command));

            return encodedMsg.ToString();
        }

        private string EncodeMessageData(AddListHeaderData messageData)
        {
            StringBuilder encodedMsg = new StringBuilder();

            // Fixed-position header; ListPassword adds an extra '1' and puts the password funnel
            // in place of '?'. E.g. ListVersion true, ListPassword false, FunnelList 2,
            // AccessGranted true gives '3100002?1????'.
            encodedMsg.Append("3");
            encodedMsg.Append(messageData.ListVersion ? "1" : "0");
            encodedMsg.Append("0");
            if (messageData.ListPassword)
            {
                encodedMsg.Append("1");
            }
            encodedMsg.Append("0");
            encodedMsg.Append("00");
            // Enum values are written as their decimal number.
            encodedMsg.Append((int)messageData.FunnelList);
            if (messageData.ListPassword)
            {
                encodedMsg.Append((int)messageData.FunnelPassword);
            }
            else
            {
                encodedMsg.Append("?");
            }
            encodedMsg.Append(messageData.AccessGranted ? "1" : "0");
            encodedMsg.Append("????");

            return encodedMsg.ToString();
        }

        private string EncodeMessageData(RemoveCredentialData messageData)
        {
            // Code is left-padded with zeros to the configured digit count, e.g. '123' with 8
            // digits becomes '00000123'; PadLeft leaves a longer code unchanged.
            return messageData.Code.PadLeft(this._maxDigitCount, '0');
        }

        private string EncodeMessageData(SetConfigEquipmentDateData messageData)
        {
            // This data is the constant '1'.
            return "1";
        }

        private string EncodeMessageData(SetDateTimeDSTData messageData)
        {
            // Twelve digits: day, month, two-digit year, 24-hour hour, minute, second.
            return messageData.CurrentDate.ToString("ddMMyyHHmmss");                
        }

        private string EncodeMessageData(SetDSTData messageData)
        {
            string result = string.Empty;
            if (messageData.DstDateBegin != null && messageData.DstDateEnd != null)
            {
                // Eight digits: start day and month, then end day and month.
                result = messageData.DstDateBegin.Value.ToString("ddMM") + messageData.DstDateEnd.Value.ToString("ddMM");
            }

            return result;
        }

        private string EncodeMessageData(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMsg = new StringBuilder();
            string softwareFunction = string.Empty;

            // Remembered for StatusResponse decoding, which has no actuation field of its own to
            // read.
            this._actuationType = (ActuationTypeEnum)messageData.Actuation;

            encodedMsg.Append("3");//Version of the message
            // After the format version '3' come the two-digit max digit count, checker code,
            // version flag, direction flag (1 for NonExit), actuation code, four-digit client
            // code, reader count and password flag (1 when not required, 2 when required).
            encodedMsg.Append(messageData.MaxDigitCount.ToString().PadLeft(2, '0'));
            encodedMsg.Append(MicropointIPCheckerTypeHelper.GetSpecificType((CheckerTypeEnum)messageData.Checker));//Checker type
            encodedMsg.Append(messageData.CredentialVersionEnabled ? "1" : "0");
            encodedMsg.Append(messageData.EntranceDirectionType == EntranceDirectionTypeEnum.NonExit ? "1" : "0");
            encodedMsg.Append(MicropointIPActuationTypeHelper.GetSpecificType((ActuationTypeEnum)messageData.Actuation));
            encodedMsg.Append(messageData.ClientCode.ToString().PadLeft(4, '0'));
            encodedMsg.Append(messageData.ReaderCount.ToString());
            encodedMsg.Append(!messageData.PasswordRequired ? "1" : "2");
            // softwareFunction is empty, so this appends eighteen '0' characters.
            encodedMsg.Append(softwareFunction.ToString().PadLeft(18, '0'));

            return encodedMsg.ToString();
        }

        private string EncodeMessageData(AddFunctionData messageData)
        {
            StringBuilder functionChar = new StringBuilder();
            StringBuilder encodedMsg = new StringBuilder();
            int lenght = 0;
            int codeAsInt = Convert.ToInt32(messageData.Code);
            int beginFunction = 0;
            int endFunction = 0;

            // These group bounds match EncodeMessageType's choice of C1..C4, so the frame type and
            // the five functions sent agree.
            if (codeAsInt >= 1 && codeAsInt <= 5)
            {
                beginFunction = 1;
                endFunction = 5;
            }
            else if (codeAsInt >= 6 && codeAsInt <= 10)
            {
                beginFunction = 6;
                endFunction = 10;
            }
            else if (codeAsInt >= 11 && codeAsInt <= 15)
            {
                beginFunction = 11;
                endFunction = 15;
            }
            else if (codeAsInt >= 16 && codeAsInt <= NUMBER_OF_FUNCTIONS)
            {
                beginFunction = 16;
                endFunction = NUMBER_OF_FUNCTIONS;
            }

            for (int i = beginFunction; i <= endFunction; i++)
            {
                // Only the function named by the code takes values from the message; the other
                // four in the group are sent from the cache.
                if (i == codeAsInt)
                {
                    this.UpdateFunction(i, messageData);
                }

                // Each flag is inserted at the front, so the last insert ends up leftmost. This
                // group reads '01', then ActivateFunction, AllowAccessThroughKeyboard,
                // ProtectedFunction, InquireCardList, RespectActuation, StoreBlockedRecords: eight
                // characters passed to Util.ConvertStringToBit.
                functionChar.Insert(0, this._function[i - 1].StoreBlockedRecords ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].RespectActuation ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].InquireCardList ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].ProtectedFunction ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].AllowAccessThroughKeyboard ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].ActivateFunction ? "1" : "0");
                functionChar.Insert(0, "01");

                encodedMsg.Append(Util.ConvertStringToBit(functionChar.ToString()));
                functionChar.Clear();

                // Second eight-character group: '010', then CheckVersion, CheckMessage,
                // CheckPassword, CheckTimeSlot, CheckInquireAccess.
                functionChar.Insert(0, this._function[i - 1].CheckInquireAccess ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].CheckTimeSlot ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].CheckPassword ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].CheckMessage ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].CheckVersion ? "1" : "0");
                functionChar.Insert(0, "010");

                encodedMsg.Append(Util.ConvertStringToBit(functionChar.ToString()));
                functionChar.Clear();

                // Third group: '01000', then StoreAllowedRecords, CallbackFunction,
                // PermanentFunction.
                functionChar.Insert(0, this._function[i - 1].PermanentFunction ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].CallbackFunction ? "1" : "0");
                functionChar.Insert(0, this._function[i - 1].StoreAllowedRecords ? "1" : "0");
                functionChar.Insert(0, "01000");

                encodedMsg.Append(Util.ConvertStringToBit(functionChar.ToString()));
                functionChar.Clear();

                //Ajusta o tamanho do textos
                lenght = this._function[i - 1].Text.Length;
                // Text is brought to 20 characters and stored back in the cache: shorter text is
                // padded with spaces, longer text is cut, and empty text stays empty.
                if (lenght > 0 && lenght < NUMBER_OF_FUNCTIONS)
                {
                    this._function[i - 1].Text = this._function[i - 1].Text.PadRight(NUMBER_OF_FUNCTIONS);
                }
                else if (lenght > NUMBER_OF_FUNCTIONS)
                {
                    this._function[i - 1].Text = this._function[i - 1].Text.Substring(0, NUMBER_OF_FUNCTIONS);
                }

                // Per function the output is three flag groups followed by its text, repeated for
                // the five functions in code order.
                encodedMsg.Append(this._function[i - 1].Text);                
            }

            return encodedMsg.ToString();
        }

        /// <summary>
        /// Decodes a message.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public BaseMessage DecodeMessage(string data)
        {
            // New data is appended to earlier fragments, so a frame split across calls is parsed
            // once its checksum character has arrived.
            this._buffer.Append(data);
            BaseMessage result = null;

            int firstCaracter = 0;
            int lastCaracter = 0;
            char calculatedCRC = char.MaxValue;
            string decodedData = string.Empty;
            char sequentialNumber = char.MaxValue;
            int address = 0;
            string messageType = string.Empty;
            string decodedMessage = this._buffer.ToString();

            // Uses the last STOP; returns null until a character follows it, since the checksum
            // sits right after STOP.
            lastCaracter = decodedMessage.LastIndexOf(MESSAGE_STOP);
            if (lastCaracter < 0 || lastCaracter == decodedMessage.Length - 1)
            {
                return null;
            }

            // START is searched backwards from that STOP, so anything before the newest START,
            // such as an older partial frame, is skipped.
            firstCaracter = decodedMessage.LastIndexOf(MESSAGE_START, lastCaracter);
            if (firstCaracter < 0)
            {
                return null;
            }

            // Verify CRC
            calculatedCRC = Util.CalculateChecksum(decodedMessage.Substring(firstCaracter + 1, lastCaracter - firstCaracter - 1));
            // On a checksum mismatch the buffer is kept and null is returned.
            if (decodedMessage[lastCaracter + 1] != calculatedCRC)
            {
                return null;
            }

            // frameLength counts the characters between START and STOP; address, number and at
            // least one type character need 5.
            int frameLength = lastCaracter - firstCaracter - 1;
            if (frameLength < 5)
            {
                this._buffer.Clear();
                return null;
            }

            // A non-numeric or foreign address field yields null.
            if (int.TryParse(decodedMessage.Substring(firstCaracter + 1, 3), out address))
            {
                if (address != (this._address))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            // The character after the three address digits is the sequence number.
            sequentialNumber = decodedMessage[firstCaracter + 4];

            // Type length is one if the character is r, s or t, otherwise two. E.g. body
            // '005`i0...' gives address 5, number '`' and type 'i0'.
            int messageTypeLenght = "rst".IndexOf(decodedMessage[firstCaracter + 5]) < 0 ? 2 : 1;
            if (frameLength < 4 + messageTypeLenght)
            {
                this._buffer.Clear();
                return null;
            }

            messageType = decodedMessage.Substring(firstCaracter + 5, messageTypeLenght);
            if (!this._decodeMessageTypeMapping.ContainsKey(messageType))
            {
                this._buffer.Clear();
                return null;
            }
            // Data is everything after the type code up to STOP; for a one-character type it
            // starts 6 characters after START.
            decodedData = decodedMessage.Substring(firstCaracter + 5 + messageTypeLenght, lastCaracter - firstCaracter - 5 - messageTypeLenght);

            BaseMessage messageReceived = this.CreateMessage(messageType);

            // Messages not under software control are taken whenever their data decodes;
            // software-controlled ones only when their number equals the last number sent, so a
            // reply with a different number is not returned.
            if (!messageReceived.IsSoftwareControl || sequentialNumber == this._messageNumber)
            {
                result = messageReceived;
                result.Address = address;
                result.Number = sequentialNumber;
                try
                {
                    // Dispatches on the runtime type of Data. Failures of the four listed kinds
                    // discard the frame and return null; other exceptions propagate to the caller.
                    DecodeMessageData((dynamic)result.Data, decodedData, messageType);
                }
                catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is IndexOutOfRangeException || ex is FormatException || ex is OverflowException)
                {
                    this._buffer.Clear();
                    return null;
                }
                this._buffer.Clear();
            }

            return result;
        }        

        private BaseMessage CreateMessage(string messageType)
        {
            BaseMessage message = null;
            // While an allowed access is pending, the next "r" becomes an Ack instead of an
            // EndAccess message and clears the pending flag.
            if (messageType == "r" && this._endAccess)
            {
                this._endAccess = false;
                message = MessageFactory.Create(MessageType.Ack);
            }
            else
            {
                // Other codes go through the decode table; DecodeMessage has already checked that
                // the key exists.
                message = MessageFactory.Create(_decodeMessageTypeMapping[messageType]);
            }
            return message;
        }

        /// <summary>
        /// Decodes the message data.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="data">The data.</param>
        /// <param name="type">The message type.</param>
        private void DecodeMessageData(IMessageData messageData, string data, string type)
        {

        }

        private void DecodeMessageData(CollectRecordData messageData, string data, string type)
        {
            // Header: data[1] is the block number, data[2..7] the day, month and two-digit year;
            // the century comes from the first two digits of the current year.
            messageData.BlockNumber = Convert.ToInt32(data.Substring(1, 1));
            int day = Convert.ToInt32(data.Substring(2, 2));
            int month = Convert.ToInt32(data.Substring(4, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(6, 2));

            // A day or month out of range is replaced with 1 rather than rejected.
            if (day < 1 || day > 31)
                day = 1;
            
            if (month < 1 || month > 12)
                month = 1;

            int minute;
            int hour;

            // Record count is the data length over 19. Records are 19 characters each and follow
            // the 8-character header, e.g. length 46 gives two records starting at offsets 8 and
            // 27.
            int k = data.Length / 19;
            int index = 7;

            for (int i = 1; i <= k; i++)
            {
                RecordVO aux = new RecordVO();
                try
                {
                    // Each record holds a 15-character code, then hour and minute each as one
                    // character offset from '!' (33), e.g. '+' is 10, then an event character and
                    // a function character, also offset from '!'.
                    aux.Code = data.Substring(index + 1, 15);
                    hour = Convert.ToInt32(data[index + 16] - (int)'!');
                    minute = Convert.ToInt32(data[index + 17] - (int)'!');

                    // An hour above 23 or a minute above 59 becomes 0; a character below '!' gives
                    // a negative value, which the DateTime constructor rejects, so the record
                    // lands in the catch.
                    if (hour > 23)
                        hour = 0;
                                       
                    if (minute > 59)
                        minute = 0;

                    aux.AccessDateTime = new DateTime(year, month, day, hour, minute, 0);
                    char eventType = Convert.ToChar(data.Substring(index + 18, 1));
                    // Event bits: 0x01 blocked, 0x02 callback, 0x04 closed inquiry; e.g. '#'
                    // (0x23) is blocked with callback and opened.
                    bool isBlocked = (eventType & 0x01) != 0;
                    bool isCallback = (eventType & 0x02) != 0;

                    if (isBlocked && isCallback)
                        aux.AccessEvent = AccessEventType.BlockedWithCallback;
                    else if (!isBlocked && !isCallback)
                        aux.AccessEvent = AccessEventType.Allowed;
                    else if (isBlocked && !isCallback)
                        aux.AccessEvent = AccessEventType.Blocked;
                    else if (!isBlocked && isCallback)
                        aux.AccessEvent = AccessEventType.AllowedWithCallback;
                        
                    bool isClosed = (eventType & 0x04) != 0 ;
                    
                    aux.AccessInquiry = isClosed ? AccessInquiryType.Closed : AccessInquiryType.Opened;                        
                    aux.Function = (Convert.ToChar(data.Substring(index + 19, 1)) - (int)'!').ToString();
                }
                catch (Exception ex)
                {
                    // A failing record keeps its exception in Error and is still added, so one bad
                    // record doesn't stop the ones after it.
                    aux.Error = ex;
                }
                messageData.Records.Add(aux);
                index += 19;
            }
        }

        private void DecodeMessageData(EmptyData messageData, string data, string type)
        {
            char status = data[0];                        

            // Status bits: 0x01 sets IsActuated, 0x02 clear means access completed, 0x04 record
            // present, 0x08 online, 0x20 relay; e.g. '(' (0x28) is online, relay set, access
            // completed, no record, nothing pending.
            bool complementaryCommandPending = (status & 0x01) != 0;
            bool accessCompleted = (status & 0x02) == 0;
            bool existsRecord = (status & 0x04) != 0;
            bool OpMode = (status & 0x08) != 0;
            bool relayStatus = (status & 0x20) != 0;
            

            messageData.OperationModeType = OpMode ? EquipmentModeTypeEnum.Online : EquipmentModeTypeEnum.Offline;
            messageData.ExistsRecord = existsRecord;     
            messageData.IsActuated = complementaryCommandPending;            
            messageData.RelayStatus = relayStatus;
            messageData.AccessCompleted = accessCompleted;
        }        

        private void DecodeMessageData(EndAccessData messageData, string data, string type)
        {
            // Bit 0x02 clear means completed, set means abandoned. The code comes from the
            // preceding inquiry, and both the pending end-of-access flag and that code are reset
            // here.
            bool isAccess = (data[0] & 0x02) == 0;
            
            messageData.EndAccessEventType = isAccess ? AccessEventType.AccessCompleted : AccessEventType.AccessAbandoned;
            messageData.Code = this._code;
            messageData.DateAndTime = DateTime.Now;
            this._endAccess = false;
            this._code = string.Empty;
        }

        private void DecodeMessageData(InquireAccessData messageData, string data, string type)
        {
            char first = data[0];   
            // Bit 0x10 clear means a closed inquiry and bit 0x08 clear means entrance; the
            // function is data[1] minus '@', e.g. 'C' gives 3.
            bool closedInquiry = (first & 0x10) == 0;
            bool isEntry = (first & 0x08) == 0;

            messageData.AccessInquiryType = closedInquiry ? AccessInquiryType.Closed: AccessInquiryType.Opened;
            messageData.AccessDirectionType = isEntry ? AccessDirectionType.Entrance : AccessDirectionType.Exit;
            messageData.Function = (data[1] - (int)'@').ToString();

            if (type == "s")//Com Credencial
            {
                // For data of length L the code spans index 2 up to L-5, the version is at L-5 and
                // the password is the last four characters; with 't' there is no password, so only
                // the final character is the version. Data that is too short throws, and
                // DecodeMessage drops the frame.
                messageData.Code = data.Substring(2, data.Length - 7);
                messageData.Password = data.Substring(data.Length - 4, 4);
                messageData.Version = data.Substring(data.Length - 5, 1);                
            }
            else          //Sem Credencial
            {
                messageData.Code = data.Substring(2, data.Length - 3);
                messageData.Version = data.Substring(data.Length - 1, 1);                
            }

            messageData.DateAndTime = DateTime.Now;
            // Kept so the end-of-access message that follows can report this code.
            this._code = messageData.Code;    
        }

        private void DecodeMessageData(StatusResponseData messageData, string data, string type)
        {
            #region Status Response Message

            // Campo            Tamanho   Descrição

            //Número do bloco   01        Caracter numérico 
            //Dia               02        Caracter numérico 
            //Mês               02        Caracter numérico 
            //Ano               02        Caracter numérico. 
            //Hora Atual        02        Caracter numérico 
            //Minuto Atual      02        Caracter numérico 
            //Segundos Atual    02        Caracter numérico 
            //Quantidade de registro da área registros  05       Caracter numérico sem zeros à esquerda 
            //Número máximo de dígitos  02        Caracter numérico 
            //Atua com versão no código  01        Caracter numérico 
            //Código de checagem de acesso 01 
            //Tipo de equipamento  01        Caracter numérico 
            //Quantidade de leitores 01        Caracter numérico 
            //Tipo Atuação   01        Caracter numérico 
            //Dia Último Reset   02          Caracter numérico 
                    
            //Percentual do número máximo de registros 
            //Memória    03        Caracter numérico 

            //Fl02                 * Dia                      02  
            //Fl02                 * Hora                     02  
            //Fl02                 * Minuto                   02  
            //Fl02                 * Segundo de Início        02  

            //Fl02                 * Dia                      02  
            //Fl02                 * Hora                     02  
            //Fl02                 * Minuto                   02  
            //Fl02                 * Segundo de Fim           02  

            //01                   * Detector p/ Eletroímã    01     
            //01                   * Saída Acionada           01     

            //10       Firmware deve ser 30h ou mais 10 
            //Tipo da lista                                         01 
            //Versão                                                02 
            //Função atual sendo executada pelo equipamento 02

        #endregion

            int day = Convert.ToInt32(data.Substring(1, 2)) < 1 || Convert.ToInt32(data.Substring(1, 2)) > 31 ? 1 : Convert.ToInt32(data.Substring(1, 2));
            // Day, month, hour, minute and second out of range become 1 or 0 rather than failing;
            // a day too large for its month still makes the DateTime constructor throw, and
            // DecodeMessage then drops the frame.
            int month = Convert.ToInt32(data.Substring(3, 2)) < 1 || Convert.ToInt32(data.Substring(3, 2)) > 12 ? 1 : Convert.ToInt32(data.Substring(3, 2));
            // The two-digit year gets the current century as its prefix.
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(5, 2));
            int hour = Convert.ToInt32(data.Substring(7, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(7, 2));
            int minutes = Convert.ToInt32(data.Substring(9, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(9, 2));
            int seconds = Convert.ToInt32(data.Substring(11, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(11, 2));

            messageData.CurrentDateTime = new DateTime(year, month, day, hour, minutes, seconds);
            // Fixed offsets: record count 13-17, max digits 18-19, version flag 20, checker 21,
            // direction 22, readers 23; characters 24 to 28 are not read.
            messageData.RecordCount = Convert.ToInt32(data.Substring(13, 5));
            messageData.MaxDigitCount = Convert.ToInt32(data.Substring(18, 2));
            messageData.CredentialVersionEnabled = Convert.ToBoolean(Convert.ToInt32(data.Substring(20, 1)));
            messageData.Checker = MicropointIPCheckerTypeHelper.GetGenericType(data.Substring(21, 1));
            messageData.EntranceDirectionType = data.Substring(22, 1) == "1" ? EntranceDirectionTypeEnum.NonExit : EntranceDirectionTypeEnum.Exit;
            messageData.ReaderCount = Convert.ToInt32(data.Substring(23, 1));
            // Actuation is not parsed from the reply; the value last sent with
            // SetGeneralConfigData is reported, or the enum default if none was sent.
            messageData.Actuation = this._actuationType;
            messageData.LastDay = Convert.ToInt32(data.Substring(29, 2));
            messageData.MemoryPercent = Convert.ToInt32(data.Substring(31, 3));

            //Armazenait o inicio da ultima falha na rede
            day = Convert.ToInt32(data.Substring(34, 2)) < 1 || Convert.ToInt32(data.Substring(34, 2)) > 31 ? 1 : Convert.ToInt32(data.Substring(34, 2));
            // Start of the last network fault: day 34-35, hour 36-37, minute 38-39, placed in the
            // year and month of Constants.DefaultDateTime.
            hour = Convert.ToInt32(data.Substring(36, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(36, 2));
            minutes = Convert.ToInt32(data.Substring(38, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(38, 2));
            messageData.StartOfLastFault = new DateTime(Constants.DefaultDateTime.Year, Constants.DefaultDateTime.Month, day, hour, minutes, Constants.DefaultDateTime.Millisecond);

            //Armazenait a duração da ultima falha na rede
            hour = Convert.ToInt32(data.Substring(40, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(40, 2));
            // Fault duration, hours 40-41 and minutes 42-43, is stored as the time of day on the
            // date of Constants.DefaultDateTime.
            minutes = Convert.ToInt32(data.Substring(42, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(42, 2));
            messageData.DurationOfLastFault = new DateTime(Constants.DefaultDateTime.Year, Constants.DefaultDateTime.Month, Constants.DefaultDateTime.Day, hour, minutes, Constants.DefaultDateTime.Millisecond);

            // One-digit flags: any nonzero digit is true. Characters 46 and 48-51 are skipped;
            // this decoder reads up to offset 55, so shorter data throws and the frame is
            // discarded.
            messageData.ConditionAC = Convert.ToBoolean(Convert.ToInt32(data.Substring(44, 1)));
            messageData.Activated = Convert.ToBoolean(Convert.ToInt32(data.Substring(45, 1)));
            messageData.StatusListType = MicropointIPStatusListTypeHelper.GetGenericType(data.Substring(47, 1));
            messageData.FirmwareVersion = data.Substring(52, 2);
            messageData.CurrentFunction = Convert.ToInt32(data.Substring(54, 2));            
        }

        private void DecodeMessageData(ResultData messageData, string data, string type)
        {
            // c1 marks success and c0 an error; the type string is passed in because both codes
            // decode to the same message type.
            if (type == "c1")
            {
                messageData.Status = ResultStatusType.Completed;
            } else if(type == "c0"){
                messageData.Status = ResultStatusType.Error;
            }
        }
        #endregion
    }
}
