/*
 * Frames outgoing messages for a Biopoint device and parses its replies back into message objects.
 * EncodeMessage turns a BaseMessage into one framed string: a start character, the BCD address, a
 * one-character type code, the message number, a two-character length, the payload, a checksum and
 * a stop character. The payload comes from the EncodeMessageData overload that matches the runtime
 * type of the message data. DecodeMessage collects received text in a buffer and walks it with a
 * state machine that checks address, length and checksum. It then fills the new message's data
 * through the matching DecodeMessageData overload. The message-number counter is shared by both
 * directions, and two device-state flags set while decoding collected records are later reported
 * in decoded Empty data, so decode order matters.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Provider.Biopoint;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Text;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Each instance holds its own receive buffer, message counter and two device-state flags, and
    /// the only address it accepts is fixed in the constructor.
    /// </summary>
    public class BiopointProtocol : IHardwareProtocol
    {
        #region Constants

        /// <summary>
        /// Inicio de mensagem
        /// </summary>
        private const char MESSAGE_START = 'þ';

        /// <summary>
        /// Fim de mensagem
        /// </summary>
        private const char MESSAGE_STOP = 'ð';

        /// <summary>
        /// Número mínimo da mensagem
        /// <para>
        /// 128 - O dispositivo pode retornar qualquer número, inclusive um superior a 127
        /// </para>
        /// </summary>
        private const byte MIN_MESSAGE_NUMBER = 128;

        /// <summary>
        /// Número máximo da mensagem
        /// </summary>
        private const byte MAX_MESSAGE_NUMBER = 255;

        /// <summary>
        /// Parameter number written before the reading-registration format entry, and twice in the
        /// card-format entry.
        /// </summary>
        private const string DATA_READ_TYPE_PARAMETER_NUMBER = "20";

        /// <summary>
        /// Parameter number written before each smart-card detail entry (sector, block, offset,
        /// key, max digits). These entries are written only for registration formats that need
        /// them.
        /// </summary>
        private const string EXT_DATA_READ_TYPE_PARAMETER_NUMBER = "21";

        #endregion Constants

        /// <summary>
        /// Número da mensagem
        /// </summary>
        private byte _messageNumber = 127;

        /// <summary>
        /// Endereço do equipamento
        /// </summary>
        private int _address;

        /// <summary>
        /// Buffer
        /// </summary>
        private StringBuilder _buffer = new StringBuilder();

        /// <summary>
        /// Outgoing type codes. Several types share one code (four use '\x0', and pairs share
        /// '\x3', '\x93', '\xB' and '\xC'), so this map cannot be inverted, and decoding uses its
        /// own table. It is protected so a derived protocol can add entries.
        /// </summary>
        protected Dictionary<MessageType, char> _encodeMessageTypeMapping = new Dictionary<MessageType, char>();
        /// <summary>
        /// Incoming type characters, used by DecodeMessage to choose the MessageType passed to
        /// MessageFactory.Create. A character missing here makes that lookup throw, and the frame
        /// is skipped.
        /// </summary>
        protected Dictionary<char, MessageType> _decodeMessageTypeMapping = new Dictionary<char, MessageType>();

        /// <summary>
        /// Set when a decoded record reports ActuationReleasingStart, and cleared by
        /// IntrusionDetectionDeactivation or ActuationReleasingEnd. Its value is copied into
        /// EmptyData.IsActuated.
        /// </summary>
        private bool isActuated = false;
        /// <summary>
        /// Set by an IntrusionDetectionDeactivation record and cleared by ActuationReleasingEnd; it
        /// is copied into EmptyData.IntrusionDetected. Both flags start false and keep their value
        /// across calls.
        /// </summary>
        private bool intrusionDetected = false;

        #region Constructors

        /// <summary>
        /// Construtor do protocolo
        /// </summary>
        /// <param name="config">Configuração</param>
        public BiopointProtocol(CommunicationConfig config)
        {
            // Only the first hardware config is read, and DecodeMessage discards any frame whose
            // decoded address differs from this value. An empty HardwareConfigs collection makes
            // this index throw.
            _address = config.HardwareConfigs[0].Address;

            #region Encode Message Type Mapping

            // Dictionary.Add throws on a repeated key, so each MessageType may appear only once in
            // this table, while the code characters may repeat.
            _encodeMessageTypeMapping.Add(MessageType.Result, '#');
            _encodeMessageTypeMapping.Add(MessageType.AccessResponse, '&');
            _encodeMessageTypeMapping.Add(MessageType.RequestStatus, '$');
            _encodeMessageTypeMapping.Add(MessageType.Record, '%');
            // These four request types share '\x0', so the type character alone does not tell them
            // apart.
            _encodeMessageTypeMapping.Add(MessageType.RequestInformation, '\x0');
            _encodeMessageTypeMapping.Add(MessageType.RemoveCredential, '\x0');
            _encodeMessageTypeMapping.Add(MessageType.CollectRecord, '\x0');
            _encodeMessageTypeMapping.Add(MessageType.RequestAccessInformation, '\x0');

            _encodeMessageTypeMapping.Add(MessageType.AddCredential, '\x1');
            _encodeMessageTypeMapping.Add(MessageType.AddSupervisor, '\x2');
            _encodeMessageTypeMapping.Add(MessageType.AddCredentialExtended, '\x3');
            _encodeMessageTypeMapping.Add(MessageType.AddCredentialAlphanumeric, '\x93');
            _encodeMessageTypeMapping.Add(MessageType.AddCredentialAlphanumericExtended, '\x3');
            _encodeMessageTypeMapping.Add(MessageType.AddCredentialAlphanumericExtendedNew, '\x93');
            _encodeMessageTypeMapping.Add(MessageType.SetDateTime, '\x4');
            _encodeMessageTypeMapping.Add(MessageType.SetConfig, '\x5');
            _encodeMessageTypeMapping.Add(MessageType.ReadCardConfig, '\x6');

            _encodeMessageTypeMapping.Add(MessageType.AddFunction, '\xB');
            _encodeMessageTypeMapping.Add(MessageType.AddFunction2, '\xC');
            _encodeMessageTypeMapping.Add(MessageType.AddSystemMessage, '\xB');
            _encodeMessageTypeMapping.Add(MessageType.AddSystemMessage2, '\xC');
            _encodeMessageTypeMapping.Add(MessageType.ClearAllProgramming, '\xD');
            _encodeMessageTypeMapping.Add(MessageType.ClearCredentialProgramming, '\xE');
            _encodeMessageTypeMapping.Add(MessageType.ClearFingerprintsProgramming, '\xCE');
            _encodeMessageTypeMapping.Add(MessageType.ClearFunctionAndSystemMessageProgramming, '\x14');
            _encodeMessageTypeMapping.Add(MessageType.ClearSupervisorProgramming, '\x11');
            _encodeMessageTypeMapping.Add(MessageType.RequestListOfCredentials, '\x0F');
            _encodeMessageTypeMapping.Add(MessageType.BarCardEncryption, '\x12');

            _encodeMessageTypeMapping.Add(MessageType.ActivateOrDeactivateEquipment, '\x15');
            _encodeMessageTypeMapping.Add(MessageType.CheckCommunication, '\x17');
            _encodeMessageTypeMapping.Add(MessageType.TriggerTimedActuation, '\x18');
            _encodeMessageTypeMapping.Add(MessageType.AnswerToAccessRequestConfirmation, '\x19');

            _encodeMessageTypeMapping.Add(MessageType.SetBiometricsConfigInBatchMode, '\x1A');
            _encodeMessageTypeMapping.Add(MessageType.RestartEquipment, '\x1B');
            _encodeMessageTypeMapping.Add(MessageType.RetryBiometricsDatabaseUpdate, '\x85');
            _encodeMessageTypeMapping.Add(MessageType.RemoveAccess, '\x1C');
            _encodeMessageTypeMapping.Add(MessageType.RequestPackageForBioDatabase, '\x1D');

            _encodeMessageTypeMapping.Add(MessageType.InquireFingerprintConfirmation, 'S');
            _encodeMessageTypeMapping.Add(MessageType.SendFingerprint, '\x13');

            #endregion Encode Message Type Mapping

            #region Decode Message Type Mapping

            // A received type character selects the MessageType, and through it the data object
            // that the matching DecodeMessageData overload fills.
            _decodeMessageTypeMapping.Add('@', MessageType.AccessResponseReceived);
            _decodeMessageTypeMapping.Add('D', MessageType.InquireAccess);
            _decodeMessageTypeMapping.Add('A', MessageType.EndAccess);
            _decodeMessageTypeMapping.Add('H', MessageType.InquireFingerprintDataBase);
            _decodeMessageTypeMapping.Add('J', MessageType.InquireFingerprintDataBaseNewFormat);
            _decodeMessageTypeMapping.Add('B', MessageType.StatusResponse);
            _decodeMessageTypeMapping.Add('C', MessageType.Empty);

            // Three characters decode to Result. DecodeMessageData(ResultData) then reads the raw
            // character to set Ack, AckWithData or AckWithoutData.
            _decodeMessageTypeMapping.Add('`', MessageType.Result);
            _decodeMessageTypeMapping.Add('a', MessageType.Result);
            _decodeMessageTypeMapping.Add('b', MessageType.NotAck);
            _decodeMessageTypeMapping.Add('c', MessageType.Result);
            _decodeMessageTypeMapping.Add('d', MessageType.Fingerprint);
            _decodeMessageTypeMapping.Add('q', MessageType.DuplicatedFingerprint);
            _decodeMessageTypeMapping.Add('r', MessageType.NoAck);

            _decodeMessageTypeMapping.Add('E', MessageType.EmptyBoard);
            _decodeMessageTypeMapping.Add('F', MessageType.InquireAccessForAuthorizer);
            _decodeMessageTypeMapping.Add('I', MessageType.RequestFingerprint);
            _decodeMessageTypeMapping.Add('P', MessageType.InquireFingerprint);
            _decodeMessageTypeMapping.Add('Q', MessageType.InquireFingerprintForAuthorizer);
            _decodeMessageTypeMapping.Add('R', MessageType.CredentialWaitingForFingerprintInputEvent);

            #endregion Decode Message Type Mapping
        }

        #endregion Constructors

        /// <summary>
        /// Obter próxima número da mensagem
        /// </summary>
        /// <returns></returns>
        private char GetNextMessageNumber()
        {
            // The increment happens before the return, so the field always holds the number of the
            // most recent outgoing message, and DecodeMessage compares software-controlled replies
            // against it.
            _messageNumber++;

            // Keeps the counter within 128..255. The field starts at 127, so the first call
            // returns 128; after 255 the byte increment wraps to 0, which is below the minimum and
            // restarts the count at 128.
            if (_messageNumber < MIN_MESSAGE_NUMBER || _messageNumber > MAX_MESSAGE_NUMBER)
            {
                _messageNumber = MIN_MESSAGE_NUMBER;
            }

            // Returned as a char with code 128..255 and written unchanged as the frame's number
            // character.
            return (char)_messageNumber;
        }

        #region IHardwareProtocol

        /// <summary>
        /// Codificar uma mensagem
        /// </summary>
        /// <param name="message">Mensagem</param>
        /// <returns></returns>
        public string EncodeMessage(Messages.BaseMessage message)
        {
            // Only software-controlled messages take a fresh number. Any other message keeps
            // whatever Number the caller set, and that value goes into the frame as it is.
            if (message.IsSoftwareControl)
            {
                message.Number = GetNextMessageNumber();// setar o id da mensagem
            }

            // The table decides first; types absent from it get their code from the message data
            // instead.
            var messageTypeId = EncodeMessageType(message);
            // The cast to dynamic makes C# choose the EncodeMessageData overload at run time from
            // the actual type of Data. A data type without its own overload lands on the
            // IMessageData one, which gives an empty payload and a zero length.
            string messageData = EncodeMessageData((dynamic)message.Data);

            var data = new StringBuilder();

            // The address is padded to four decimal digits before BCD conversion, so 12 becomes
            // "0012". DecodeMessage reads the address back as two characters.
            var address = Util.ConvertStringToBCD(message.Address.ToString().PadLeft(4, '0'));

            data.Append(address);
            data.Append(messageTypeId);
            // The number is appended as a single character, so it takes exactly one position in
            // the frame.
            data.Append(message.Number);
            // Payload length is sent as two characters, high then low. A 300-character payload
            // gives 1 and 44, which DecodeMessage rebuilds as 1*256+44.
            data.Append((char)(messageData.Length / 256));
            data.Append((char)(messageData.Length % 256));
            data.Append(messageData);
            // The checksum is taken over address through payload, before the start character
            // exists. DecodeMessage checks the character after the payload against the XOR of
            // those same characters.
            data.Append(Util.CalculateChecksum(data.ToString()));
            data.Append(MESSAGE_STOP);
            // The start character is inserted last, so it stays outside the checksum.
            data.Insert(0, MESSAGE_START);

            return data.ToString();
        }

        /// <summary>
        /// Codificar tipo de mensagem
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected char EncodeMessageType(Messages.BaseMessage message)
        {
            // A table entry wins; the data-based lookup is used only when the type has no entry.
            if (_encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return _encodeMessageTypeMapping[message.Type];
            }

            // Dynamic dispatch on the runtime type of Data; AckData is the only data type with its
            // own overload here.
            return EncodeMessageType((dynamic)message.Data);
        }

        private char EncodeMessageType(AckData messageData)
        {
            // Any DefaultMessage value not handled by the switch keeps this '\x0' code.
            var result = '\x0';

            switch (messageData.DefaultMessage)
            {
                case DefaultMessageType.SofaSystemType:
                    result = ' ';
                    break;

                case DefaultMessageType.DifferentFingerprintType:
                    result = '!';
                    break;

                case DefaultMessageType.ReaderBlockedType:
                    result = '"';
                    break;
            }

            return result;
        }

        /* Metodos de Encode e Decode do Protocolo Biopoint*/

        /// <summary>
        /// Codificar dados de uma mensagem - IMessageData
        /// </summary>
        /// <param name="messageData"></param>
        /// <returns></returns>
        private string EncodeMessageData(IMessageData messageData)
        {
            // Fallback for data types without a specific overload. The frame then carries an empty
            // payload, and both length characters are zero.
            return string.Empty;
        }

        /// <summary>
        /// The payload has two parts. First comes a BCD header of response type and beep type,
        /// followed by the display text as plain characters. Then, unless access is denied, comes a
        /// BCD block with direction, store-card flag, 16-digit code and, depending on the response
        /// type, password and fingerprint.
        /// </summary>
        private string EncodeMessageData(AccessResponseData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append(BiopointAccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType));
            messageDataBuilder.Append(BiopointBeepTypeHelper.GetSpecificType(messageData.BeepType));

            // The display text is fixed to 20 characters and written back into the data object, so
            // the caller sees the formatted text after encoding.
            messageData.MessageToDisplay = messageData.MessageToDisplay.FormattingMessageToDisplay(20, ' ');
            // The text is appended as characters after accent removal and is not BCD-packed like
            // the fields around it.
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + messageData.MessageToDisplay.RemoveAccents();

            // A denied response ends after the text, so no direction, code or password is sent.
            if (messageData.AccessResponseType == AccessResponseType.Denied)
            {
                return messageEncode;
            }

            messageDataBuilder.Clear();

            // AccessDirectionType must have a value here, because .Value on an empty nullable
            // throws InvalidOperationException, and that exception leaves EncodeMessage.
            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value));
            messageDataBuilder.Append(messageData.StoreCard ? "01" : "00");
            // PadLeft only widens. A code longer than 16 digits is sent at full length and moves
            // every later field along.
            messageDataBuilder.Append(messageData.Code.PadLeft(16, '0'));

            // AllowedWithoutRegistration stops after the code; every other allowed response type
            // adds the six-digit password.
            if (messageData.AccessResponseType != AccessResponseType.AllowedWithoutRegistration)
            {
                messageDataBuilder.Append(messageData.Password.PadLeft(6, '0'));

                // Only this response type carries a fingerprint: its type code followed by the
                // trimmed fingerprint text, packed with the rest of the block.
                if (messageData.AccessResponseType == AccessResponseType.AllowedWithFringerprintFromTheDatabase)
                {
                    messageDataBuilder.Append(BiopointFingerprintTypeHelper.GetSpecificType(messageData.FingerprintType.Value));
                    messageDataBuilder.Append(messageData.Fingerprint.Trim());
                }
            }

            // The whole second block is BCD-packed in one step and appended after the text.
            messageEncode += Util.ConvertStringToBCD(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// Same layout as AccessResponseData, except that the display text is fixed at 40
        /// characters.
        /// </summary>
        private string EncodeMessageData(AccessResponse2Data messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append(BiopointAccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType));
            messageDataBuilder.Append(BiopointBeepTypeHelper.GetSpecificType(messageData.BeepType));

            messageData.MessageToDisplay = messageData.MessageToDisplay.FormattingMessageToDisplay(40, ' ');
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.MessageToDisplay);

            if (messageData.AccessResponseType == AccessResponseType.Denied)
            {
                return messageEncode;
            }

            messageDataBuilder.Clear();

            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value));
            messageDataBuilder.Append(messageData.StoreCard ? "01" : "00");
            messageDataBuilder.Append(messageData.Code.PadLeft(16, '0'));

            if (messageData.AccessResponseType != AccessResponseType.AllowedWithoutRegistration)
            {
                messageDataBuilder.Append(messageData.Password.PadLeft(6, '0'));

                if (messageData.AccessResponseType == AccessResponseType.AllowedWithFringerprintFromTheDatabase)
                {
                    messageDataBuilder.Append(BiopointFingerprintTypeHelper.GetSpecificType(messageData.FingerprintType.Value));
                    messageDataBuilder.Append(messageData.Fingerprint.Trim());
                }
            }

            messageEncode += Util.ConvertStringToBCD(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// Same layout as AccessResponseData, except that the code field is 20 digits.
        /// </summary>
        private string EncodeMessageData(AccessResponseExtendedData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append(BiopointAccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType));
            messageDataBuilder.Append(BiopointBeepTypeHelper.GetSpecificType(messageData.BeepType));
            messageData.MessageToDisplay = messageData.MessageToDisplay.FormattingMessageToDisplay(20, ' ');
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.MessageToDisplay);

            if (messageData.AccessResponseType == AccessResponseType.Denied)
            {
                return messageEncode;
            }

            messageDataBuilder.Clear();

            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value));
            messageDataBuilder.Append(messageData.StoreCard ? "01" : "00");
            // The extended code field is 20 digits instead of 16, which moves the password and
            // fingerprint four digits further on.
            messageDataBuilder.Append(messageData.Code.PadLeft(20, '0'));

            if (messageData.AccessResponseType != AccessResponseType.AllowedWithoutRegistration)
            {
                messageDataBuilder.Append(messageData.Password.PadLeft(6, '0'));

                if (messageData.AccessResponseType == AccessResponseType.AllowedWithFringerprintFromTheDatabase)
                {
                    messageDataBuilder.Append(BiopointFingerprintTypeHelper.GetSpecificType(messageData.FingerprintType.Value));
                    messageDataBuilder.Append(messageData.Fingerprint.Trim());
                }
            }

            messageEncode += Util.ConvertStringToBCD(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// The layout starts with the helper's text for the authorizer response types, written
        /// unpacked. Then come user direction, authorizer direction and beep as BCD, the
        /// 40-character display text, the BCD store-card flag and an optional
        /// additional-information block. Unlike the other access responses, there is no early
        /// return for denial and no code or password.
        /// </summary>
        private string EncodeMessageData(AccessResponseForAuthorizerData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            // A missing direction, user or authorizer, is sent as Undefined instead of throwing.
            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.HasValue ? messageData.AccessDirectionType.Value : AccessDirectionType.Undefined));
            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionAuthorizerType.HasValue ? messageData.AccessDirectionAuthorizerType.Value : AccessDirectionType.Undefined));
            messageDataBuilder.Append(BiopointBeepTypeHelper.GetSpecificType(messageData.BeepType));
            messageData.MessageToDisplay = messageData.MessageToDisplay.FormattingMessageToDisplay(40, ' ');

            // The helper output for the response-type list is appended without BCD conversion,
            // unlike the fields after it.
            messageEncode = BiopointAccessResponseForAuthorizerTypeHelper.GetSpecificType(messageData.AccessResponseForAuthorizerTypeList) + Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.MessageToDisplay);

            messageDataBuilder.Clear();

            // From here the builder holds already-converted pieces, so each field is packed on its
            // own rather than packing the builder at the end.
            messageDataBuilder.Append(Util.ConvertStringToBCD(messageData.StoreCard ? "01" : "00"));

            // The additional block is written only when a type is set and the data string is
            // non-empty; otherwise the payload ends after the store-card flag. With a type set, a
            // null data string throws on Length.
            if (messageData.ResponseAdditionalInformationType.HasValue && messageData.AdditionalInformationData.Length > 0)
            {
                // Block layout: type code (BCD), length in two characters (high then low), then
                // the BCD value.
                messageDataBuilder.Append(Util.ConvertStringToBCD(BiopointResponseAdditionalInformationTypeHelper.GetSpecificType(messageData.ResponseAdditionalInformationType.Value)));

                switch (messageData.ResponseAdditionalInformationType.Value)
                {
                    case ResponseAdditionalInformationType.CPF:
                        // The length is in bytes. An odd digit count gets one leading '0' digit,
                        // so an 11-digit CPF gives 6.
                        string cpfDigits = messageData.AdditionalInformationData.Trim();
                        cpfDigits = cpfDigits.PadLeft(cpfDigits.Length + cpfDigits.Length % 2, '0');
                        int cpfLength = cpfDigits.Length / 2;
                        messageDataBuilder.Append((char)(cpfLength / 256));
                        messageDataBuilder.Append((char)(cpfLength % 256));
                        messageDataBuilder.Append(Util.ConvertStringToBCD(cpfDigits));
                        break;

                    case ResponseAdditionalInformationType.PIN:
                        // PIN: the declared length 3 pairs with the value padded to six digits,
                        // two digits per unit.
                        int codePinLength = 3;
                        messageDataBuilder.Append((char)(codePinLength / 256));
                        messageDataBuilder.Append((char)(codePinLength % 256));
                        messageDataBuilder.Append(Util.ConvertStringToBCD(messageData.AdditionalInformationData.PadLeft(6, '0')));
                        break;

                    case ResponseAdditionalInformationType.PANNumber:
                        // PAN: the declared length 10 pairs with the value padded to 20 digits,
                        // the same two-digits-per-unit rule as the CPF case.
                        int codeLength = 10;
                        messageDataBuilder.Append((char)(codeLength / 256));
                        messageDataBuilder.Append((char)(codeLength % 256));
                        messageDataBuilder.Append(Util.ConvertStringToBCD(messageData.AdditionalInformationData.PadLeft(20, '0')));
                        break;
                }
            }

            // A type that no switch case matches still writes its type code, but no length or
            // value.
            messageEncode += messageDataBuilder.ToString();

            return messageEncode;
        }

        /// <summary>
        /// Same layout as AccessResponseData, with template format and template quantity added
        /// between the fingerprint type and the fingerprint.
        /// </summary>
        private string EncodeMessageData(AccessResponseNewFormatData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append(BiopointAccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType));
            messageDataBuilder.Append(BiopointBeepTypeHelper.GetSpecificType(messageData.BeepType));
            messageData.MessageToDisplay = messageData.MessageToDisplay.FormattingMessageToDisplay(20, ' ');
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.MessageToDisplay);

            if (messageData.AccessResponseType == AccessResponseType.Denied)
            {
                return messageEncode;
            }

            messageDataBuilder.Clear();

            messageDataBuilder.Append(BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value));
            messageDataBuilder.Append(messageData.StoreCard ? "01" : "00");
            messageDataBuilder.Append(messageData.Code.PadLeft(16, '0'));

            if (messageData.AccessResponseType != AccessResponseType.AllowedWithoutRegistration)
            {
                messageDataBuilder.Append(messageData.Password.PadLeft(6, '0'));

                if (messageData.AccessResponseType == AccessResponseType.AllowedWithFringerprintFromTheDatabase)
                {
                    messageDataBuilder.Append(BiopointFingerprintTypeHelper.GetSpecificType(messageData.FingerprintType.Value));
                    messageDataBuilder.Append(BiopointTemplateBiometricFormatTypeHelper.GetSpecificType(messageData.TemplateBiometricFormatType));
                    messageDataBuilder.Append(BiopointQuantityTemplateBiometricTypeHelper.GetSpecificType(messageData.QuantityTemplateBiometricType));
                    messageDataBuilder.Append(messageData.Fingerprint.Trim());
                }
            }

            messageEncode += Util.ConvertStringToBCD(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// Two BCD flags, Activated then ControlledAccess, each "01" for true and "00" for false.
        /// </summary>
        private string EncodeMessageData(ActivateOrDeactivateEquipmentData messageData)
        {
            return Util.ConvertStringToBCD((messageData.Activated ? "01" : "00") + (messageData.ControlledAccess ? "01" : "00"));
        }

        private string EncodeMessageData(AddCredentialData messageData)
        {
            // The 16-digit code and 6-digit password are joined first and packed together, 22
            // digits in all.
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(16, '0') + messageData.Password.PadLeft(6, '0'));
        }

        private string EncodeMessageData(AddCredentialExtendedData messageData)
        {
            // The validity window is sent in ddMMyyHHmmss form, and a missing bound is sent as
            // twelve zeros, so the payload length stays fixed.
            return Util.ConvertStringToBCD(

                messageData.Code.PadLeft(16, '0')
                + messageData.Password.PadLeft(6, '0')
                + (messageData.DateTimeValidBegin.HasValue ? messageData.DateTimeValidBegin.Value.ToString("ddMMyyHHmmss") : "000000000000")
                + (messageData.DateTimeValidEnd.HasValue ? messageData.DateTimeValidEnd.Value.ToString("ddMMyyHHmmss") : "000000000000"));
        }

        /// <summary>
        /// Supervisor codes use 20 digits rather than the 16 of ordinary credentials.
        /// </summary>
        private string EncodeMessageData(AddSupervisorData messageData)
        {
            var messageEncode = messageData.Code.PadLeft(20, '0') + messageData.Password.PadLeft(6, '0');

            // Permission field: 02 for date/time, 04 for technical menu and 06 for both, the sum
            // of the two. With neither permission no field is appended, so the payload is one
            // field shorter.
            if (messageData.HasChangeDateAndTimePermission && messageData.HasTechnicalMenuPermission)
            {
                messageEncode += "06";
            }
            else if (messageData.HasChangeDateAndTimePermission)
            {
                messageEncode += "02";
            }
            else if (messageData.HasTechnicalMenuPermission)
            {
                messageEncode += "04";
            }

            return Util.ConvertStringToBCD(messageEncode);
        }

        private string EncodeMessageData(AllowAnAccessData messageData)
        {
            var messageEncode = string.Empty;

            // The 16-digit code is followed by the direction code from the helper, and both are
            // packed together.
            messageEncode = Util.ConvertStringToBCD(messageData.Code.PadLeft(16, '0')
                + BiopointAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType));

            return messageEncode;
        }

        private string EncodeMessageData(AllowAnAccessWithAuthenticationData messageData)
        {
            StringBuilder messageDataBuilder = new StringBuilder();
            string messageEncode = string.Empty;

            try
            {
                // With more than ten codes nothing is written, the payload is empty and the frame
                // length is zero.
                if (messageData.CodeList.Count <= 10)
                {
                    // The header holds the direction code and then the authentication mode, each
                    // packed separately.
                    messageDataBuilder.Append(Util.ConvertStringToBCD(BiopointAccessDirectionTypeHelper
                        .GetSpecificType(messageData.AccessDirectionType)));
                    messageDataBuilder.Append(Util.ConvertStringToBCD(BiopointAllowAnAccessWithAuthenticationTypeHelper
                        .GetSpecificType(messageData.AuthenticationTypeForReleaseAnAccessWithAuthentication)));
                    // Modes not listed below leave only the two header fields in the payload.
                    switch (messageData.AuthenticationTypeForReleaseAnAccessWithAuthentication)
                    {
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.WaitingPINAndFingerprint:
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.WaitingPINOrFingerprint:
                            // PIN modes put a one-character code count first; the check above
                            // keeps it at 10 or less.
                            messageDataBuilder.Append((char)(byte)messageData.CodeList.Count);
                            foreach (var code in messageData.CodeList)
                            {
                                messageDataBuilder.Append(Util.ConvertStringToBCD(code.PadLeft(16, '0')));
                            }
                            break;
                        // QR-code mode writes the codes with no count, then each template with two
                        // '0' characters added on the left before packing.
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication
                            .WaitingProximityReaderAndQRCodeAndCredential:
                            foreach (var code in messageData.CodeList)
                            {
                                messageDataBuilder.Append(Util.ConvertStringToBCD(code.PadLeft(16, '0')));
                            }
                            foreach (var template in messageData.TemplateList)
                            {
                                messageDataBuilder.Append(Util.ConvertStringToBCD(template.ToString()
                                    .PadLeft(template.Length + 2, '0')));
                            }
                            break;
                        // These three modes also write the codes with no count, then each template
                        // packed as given.
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication
                            .WaitingProximityReaderAndFingerprintAndCredential:
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication
                            .WaitingProximityReaderAndFingerprintOrCredential:
                        case AuthenticationTypeEnumForReleaseAnAccessWithAuthentication
                            .WaitingProximityReaderAndCredentialOrFingerprint:
                            foreach (var code in messageData.CodeList)
                            {
                                messageDataBuilder.Append(Util.ConvertStringToBCD(code.PadLeft(16, '0')));
                            }
                            foreach (var template in messageData.TemplateList)
                            {
                                messageDataBuilder.Append(Util.ConvertStringToBCD(template));
                            }
                            break;

                    }

                }
                
            }
            catch (Exception)
            {

                throw;
            }

            // The builder already holds packed text, so it is returned without further conversion.
            return messageDataBuilder.ToString();
        }

        private string EncodeMessageData(BarCardEncryptionData messageData)
        {
            // The encryption type code always comes first.
            var messageEncode = BiopointBarCodeEncryptionTypeHelper.GetSpecificType(messageData.BarCardEncryptionType);

            // The two vectors and two-digit checkers follow only when the type has an effect;
            // everything is then packed in one step.
            if (messageData.BarCardEncryptionType != EncryptionTypeEnum.EncryptionHasNoEffect)
            {
                messageEncode += (messageData.Vector1
                    + messageData.Vector2
                    + messageData.Checker1.PadLeft(2, '0')
                    + messageData.Checker2.PadLeft(2, '0'));
            }

            return Util.ConvertStringToBCD(messageEncode);
        }

        private string EncodeMessageData(ClearAllProgrammingData messageData)
        {
            // The Clear* overloads below send a single fixed selector: 00 for all programming, 01
            // for credentials, 06 for functions and system messages, 08 for supervisors.
            return Util.ConvertStringToBCD("00");
        }

        private string EncodeMessageData(ClearCredentialProgrammingData messageData)
        {
            return Util.ConvertStringToBCD("01");
        }

        private string EncodeMessageData(ClearFunctionAndSystemMessageProgrammingData messageData)
        {
            return Util.ConvertStringToBCD("06");
        }

        private string EncodeMessageData(ClearSupervisorProgrammingData messageData)
        {
            return Util.ConvertStringToBCD("08");
        }

        private string EncodeMessageData(ClearFingerprintsProgrammingData data)
        {
            // For fingerprints the selector says whether credentials are cleared too: 01 when
            // ClearCredentials is true, 00 otherwise.
            return Util.ConvertStringToBCD(data.ClearCredentials ? "01" : "00");
        }

        private string EncodeMessageData(ConfirmAnswerToTheBiometricsData messageData)
        {
            // A fixed "21" is followed by a 2-digit total of packets, a 2-digit packet number and
            // a 4-digit counter, the same widths FingerprintData decoding reads for these fields.
            return Util.ConvertStringToBCD("21" + messageData.TotalOfPackets.PadLeft(2, '0') + messageData.NumberOfThePacket.PadLeft(2, '0') + messageData.Counter.PadLeft(4, '0'));
        }

        private string EncodeMessageData(RemoveCredentialData messageData)
        {
            // Ordinary credential codes are 16 digits; the fingerprint-related overloads below use
            // 20.
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(16, '0'));
        }

        private string EncodeMessageData(RemoveFingerprintData messageData)
        {
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(20, '0'));
        }

        private string EncodeMessageData(RequestFingerprintData messageData)
        {
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(20, '0'));
        }

        private string EncodeMessageData(RequestFingerprintNewFormatData messageData)
        {
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(20, '0'));
        }

        private string EncodeMessageData(RequestListOfFingerprintsData messageData)
        {
            return Util.ConvertStringToBCD(BiopointCredentialStatusTypeHelper.GetSpecificType(messageData.CredencialStatusEnum) + BiopointFingerprintStatusTypeHelper.GetSpecificType(messageData.FingerprintStatusType));
        }

        private string EncodeMessageData(RequestListOfFingerprintsNewFormatData messageData)
        {
            return Util.ConvertStringToBCD(BiopointCredentialStatusTypeHelper.GetSpecificType(messageData.CredencialStatusEnum) + BiopointFingerprintStatusTypeHelper.GetSpecificType(messageData.FingerprintStatusType));
        }

        private string EncodeMessageData(SendFingerprintData messageData)
        {
            // A 20-digit code, a fixed "0101" and the template are joined and packed as one
            // string.
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(20, '0') + "0101" + messageData.Template);
        }

        private string EncodeMessageData(SendFingerprintNewFormatData messageData)
        {
            // Like SendFingerprintData, with template format and template quantity codes inserted
            // between "0101" and the template.
            return Util.ConvertStringToBCD(string.Empty + messageData.Code.PadLeft(20, '0') + "0101" + BiopointTemplateBiometricFormatTypeHelper.GetSpecificType(messageData.TemplateBiometricFormatType) + BiopointQuantityTemplateBiometricTypeHelper.GetSpecificType(messageData.QuantityTemplateBiometricType) + messageData.Template);
        }

        private string EncodeMessageData(SetBiometricsConfigInBatchModeData messageData)
        {
            // Two flags, fingerprint on entrance and then fingerprint on exit, each "01" or "00".
            return Util.ConvertStringToBCD((messageData.RequestFingerprintInEntrance ? "01" : "00") + (messageData.RequestFingerprintInExit ? "01" : "00"));
        }

        private string EncodeMessageData(SetDateTimeDSTData messageData)
        {
            // The current time is sent as ddMMyyHHmmss, then the daylight-saving start and end as
            // ddMM each; a missing bound becomes "0000".
            return Util.ConvertStringToBCD(
                messageData.CurrentDate.ToString("ddMMyyHHmmss")
                + (messageData.DstDateBegin.HasValue ? messageData.DstDateBegin.Value.ToString("ddMM") : "0000")
                + (messageData.DstDateEnd.HasValue ? messageData.DstDateEnd.Value.ToString("ddMM") : "0000"));
        }

        /// <summary>
        /// Fields are written in a fixed order and packed once at the end, so each field's width
        /// decides the position of every field after it.
        /// </summary>
        private string EncodeMessageData(SetGeneralConfigData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            // Actuation, EntranceBatchAccess, ExitBatchAccess and Checker are nullable and read
            // with .Value, which throws when empty.
            messageDataBuilder.Append(BiopointActuationTypeHelper.GetSpecificType(messageData.Actuation.Value));
            // Actuation time times 100, written as four digits: 5 gives "0500". A product of 10000
            // or more prints five digits and shifts every later field.
            messageDataBuilder.Append((messageData.ActuationTime * 100).ToString("0000"));
            messageDataBuilder.Append(BiopointBatchAccessTypeHelper.GetSpecificType(messageData.EntranceBatchAccess.Value));
            messageDataBuilder.Append(BiopointBatchAccessTypeHelper.GetSpecificType(messageData.ExitBatchAccess.Value));
            // Three fixed "00" fields sit between batch access and max digit count.
            messageDataBuilder.Append("00");
            messageDataBuilder.Append("00");
            messageDataBuilder.Append("00");
            // The max digit count is padded to two digits; PadLeft does not cut a longer value.
            messageDataBuilder.Append(messageData.MaxDigitCount.ToString().PadLeft(2, '0'));
            messageDataBuilder.Append(BiopointCheckerTypeHelper.GetSpecificType(messageData.Checker.Value));
            messageDataBuilder.Append(messageData.EntranceDirectionType == EntranceDirectionTypeEnum.Left ? "01" : "00");
            messageDataBuilder.Append(messageData.EncryptionEnabled ? "01" : "00");
            // Biometric authentication: None gives 00, FingerPrint gives 01, and any other value
            // gives 02.
            messageDataBuilder.Append(messageData.AuthenticationTypeBio == EquipmentAuthenticationEnumBio.None ? "00" : messageData.AuthenticationTypeBio == EquipmentAuthenticationEnumBio.FingerPrint ? "01" : "02");
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// Smart-card entries come first, then the card-format entry. Both helpers return
        /// already-packed text, so nothing is converted here.
        /// </summary>
        private string EncodeMessageData(ReadingCardConfigData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            messageDataBuilder.Append(SetSmartCardParameters(messageData));
            messageDataBuilder.Append(SetCardFormatParameters(messageData));

            return messageDataBuilder.ToString();
        }

        /// <summary>
        /// Writes a run of entries, each made of parameter number, sub-number, a size field and the
        /// value. The registration-format entry is always written; the smart-card detail entries
        /// are written only for formats other than FormatDisabled and Format14TypeSuica.
        /// </summary>
        private string SetSmartCardParameters(ReadingCardConfigData messageData)
        {
            var messageEncode = new StringBuilder();

            #region Reading Registration

            messageEncode.Append(Util.ConvertStringToBCD("20"));
            messageEncode.Append(Util.ConvertStringToBCD("70"));
            messageEncode.Append(Util.ConvertStringToBCD("01"));
            messageEncode.Append(Util.ConvertStringToBCD(BiopointFormatReadingRegistrationNumberTypeHelper.GetSpecificType(messageData.FormatReadingRegistrationNumber)));
            if (messageData.FormatReadingRegistrationNumber != FormatReadingRegistrationNumberNewType.FormatDisabled && messageData.FormatReadingRegistrationNumber != FormatReadingRegistrationNumberNewType.Format14TypeSuica)
            {
                // Fills the SmartCard* properties of the data object, so it must run before those
                // properties are read below.
                messageData.PopulateSmartCardParameters();
                #region Card Sector Number
                messageEncode.Append(Util.ConvertStringToBCD(EXT_DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("70"));
                messageEncode.Append(Util.ConvertStringToBCD("01"));
                // Sector, block, offset and max digit count are each written as two digits with
                // the size field "01".
                messageEncode.Append(Util.ConvertStringToBCD(messageData.SmartCardSector.ToString().PadLeft(2, '0')));
                #endregion Card Sector Number

                #region Card Block Number
                messageEncode.Append(Util.ConvertStringToBCD(EXT_DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("71"));
                messageEncode.Append(Util.ConvertStringToBCD("01"));
                messageEncode.Append(Util.ConvertStringToBCD(messageData.SmartCardBlockNumber.ToString().PadLeft(2, '0')));
                #endregion Card Block Number

                #region Card Offset
                messageEncode.Append(Util.ConvertStringToBCD(EXT_DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("72"));
                messageEncode.Append(Util.ConvertStringToBCD("01"));
                messageEncode.Append(Util.ConvertStringToBCD(messageData.SmartCardOffset.ToString().PadLeft(2, '0')));
                #endregion Card Offset
                #region Card Encrypted Key
                messageEncode.Append(Util.ConvertStringToBCD(EXT_DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("73"));
                // The key entry's size field is "06" instead of "01", and its value goes through
                // ConvertStringToHexaByte instead of BCD packing.
                messageEncode.Append(Util.ConvertStringToBCD("06"));
                string messageDataSmartCardEncryptedKeyBytes = Util.ConvertStringToHexaByte(messageData.SmartCardEncryptedKey);
                messageEncode.Append(messageDataSmartCardEncryptedKeyBytes);
                #endregion Card Encrypted Key
                #region Smart Card Max Digit
                messageEncode.Append(Util.ConvertStringToBCD(EXT_DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("74"));
                messageEncode.Append(Util.ConvertStringToBCD("01"));
                messageEncode.Append(Util.ConvertStringToBCD(messageData.SmartCardMaxDigitCount.ToString().PadLeft(2, '0')));
                #endregion Smart Card Max Digit
            }
            #endregion Reading Registration

            return messageEncode.ToString();
        }



        /// <summary>
        /// Writes the card-format entry only when reading is enabled and an EncryptedBinaryFormat
        /// string is configured; otherwise it returns an empty string.
        /// </summary>
        private string SetCardFormatParameters(ReadingCardConfigData messageData)
        {
            var messageEncode = new StringBuilder();

            #region Card Format
            if (messageData.FormatReadingRegistrationNumber != FormatReadingRegistrationNumberNewType.FormatDisabled && messageData.CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.EncryptedBinaryFormat))
            {
                messageEncode.Append(Util.ConvertStringToBCD(DATA_READ_TYPE_PARAMETER_NUMBER));
                messageEncode.Append(Util.ConvertStringToBCD("71"));
                messageEncode.Append(Util.ConvertStringToBCD(DATA_READ_TYPE_PARAMETER_NUMBER));
                // The format string is appended as text, not packed. It first goes through
                // FormattingMessageToDisplay with width 20, fill 'O' and PadSideType.Right.
                messageEncode.Append(messageData.CardFormatDictionary[FormatReadingTypeEnum.EncryptedBinaryFormat].FormattingMessageToDisplay(20, 'O', PadSideType.Right));
            }
            #endregion Card Format

            return messageEncode.ToString();
        }

        /// <summary>
        /// The payload holds the BCD of "02" and the two-digit function code, then the 20-character
        /// text unpacked, then one flag value that ConvertStringToBit builds from an
        /// eight-character bit string.
        /// </summary>
        private string EncodeMessageData(AddFunctionData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append("02");
            messageDataBuilder.Append(messageData.Code.PadLeft(2, '0'));

            // The text is padded with spaces or cut to exactly 20 characters, and the result is
            // stored back in the data object.
            if (messageData.Text.Length < 20)
            {
                messageData.Text = messageData.Text.PadRight(20, ' ');
            }
            else if (messageData.Text.Length > 20)
            {
                messageData.Text = messageData.Text.Substring(0, 20);
            }

            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.Text);
            messageDataBuilder.Clear();
            // Each Insert(0) puts its bit in front, so the last insert ends up leftmost. The final
            // string reads StoreAllowedRecords, StoreBlockedRecords, AllowAccessThroughKeyboard,
            // ProtectedFunction, CheckTimeSlot, RespectActuation, InquireCardList,
            // ActivateFunction.
            messageDataBuilder.Insert(0, messageData.ActivateFunction ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.InquireCardList ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.RespectActuation ? "1" : "0");
            // CheckTimeSlot and StoreAllowedRecords are inverted, so true writes 0. With every
            // flag false the string is "10001000".
            messageDataBuilder.Insert(0, messageData.CheckTimeSlot ? "0" : "1");
            messageDataBuilder.Insert(0, messageData.ProtectedFunction ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.AllowAccessThroughKeyboard ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.StoreBlockedRecords ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.StoreAllowedRecords ? "0" : "1");
            messageEncode += Util.ConvertStringToBit(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// Same as AddFunctionData, except that the text is fixed at 40 characters.
        /// </summary>
        private string EncodeMessageData(AddFunction2Data messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append("02");
            messageDataBuilder.Append(messageData.Code.PadLeft(2, '0'));

            if (messageData.Text.Length < 40)
            {
                messageData.Text = messageData.Text.PadRight(40, ' ');
            }
            else if (messageData.Text.Length > 40)
            {
                messageData.Text = messageData.Text.Substring(0, 40);
            }

            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.Text);
            messageDataBuilder.Clear();
            messageDataBuilder.Insert(0, messageData.ActivateFunction ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.InquireCardList ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.RespectActuation ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.CheckTimeSlot ? "0" : "1");
            messageDataBuilder.Insert(0, messageData.ProtectedFunction ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.AllowAccessThroughKeyboard ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.StoreBlockedRecords ? "1" : "0");
            messageDataBuilder.Insert(0, messageData.StoreAllowedRecords ? "0" : "1");
            messageEncode += Util.ConvertStringToBit(messageDataBuilder.ToString());

            return messageEncode;
        }

        /// <summary>
        /// The payload holds the BCD of "01" and the system-message code, the text fixed to 20
        /// characters, and a packed "00" at the end.
        /// </summary>
        private string EncodeMessageData(AddSystemMessageData messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append("01");
            messageDataBuilder.Append(BiopointSystemMessageTypeHelper.GetSpecificType(messageData.Code));

            if (messageData.Text.Length < 20)
            {
                messageData.Text = messageData.Text.PadRight(20, ' ');
            }
            else if (messageData.Text.Length > 20)
            {
                messageData.Text = messageData.Text.Substring(0, 20);
            }

            // As in the function messages, the text sits between packed fields as plain
            // characters.
            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.Text) + Util.ConvertStringToBCD("00");

            return messageEncode;
        }

        /// <summary>
        /// Same as AddSystemMessageData, except that the text is fixed at 40 characters.
        /// </summary>
        private string EncodeMessageData(AddSystemMessage2Data messageData)
        {
            var messageDataBuilder = new StringBuilder();
            var messageEncode = string.Empty;

            messageDataBuilder.Append("01");
            messageDataBuilder.Append(BiopointSystemMessageTypeHelper.GetSpecificType(messageData.Code));

            if (messageData.Text.Length < 40)
            {
                messageData.Text = messageData.Text.PadRight(40, ' ');
            }
            else if (messageData.Text.Length > 40)
            {
                messageData.Text = messageData.Text.Substring(0, 40);
            }

            messageEncode = Util.ConvertStringToBCD(messageDataBuilder.ToString()) + JaltaRen.Communication.Common.StringUtil.RemoveAccents(messageData.Text) + Util.ConvertStringToBCD("00");

            return messageEncode;
        }

        // Face messages: the Biopoint sends none of them; AccessControllerProtocol overrides these.
        public virtual string EncodeMessageData(RequestFaceData messageData) { return string.Empty; }
        public virtual string EncodeMessageData(RequestListFacesData messageData) { return string.Empty; }
        public virtual string EncodeMessageData(InsertRemoveFaceData messageData) { return string.Empty; }
        public virtual string EncodeMessageData(RemoveAllFacesData messageData) { return string.Empty; }
        public virtual string EncodeMessageData(ConfirmAnswerToTheFaceData messageData) { return string.Empty; }
        public virtual void DecodeMessageData(FaceResponseData messageData, string data, char type) { }
        public virtual void DecodeMessageData(EmptyNewFormatData messageData, string data, char type) { }

        /*Metodos do Parse/Decode*/
        /// <summary>
        /// Decodificar uma mensagem
        /// </summary>
        /// <param name="data">Mensagem</param>
        /// <returns></returns>
        public Messages.BaseMessage DecodeMessage(string data)
        {
            // Text is gathered across calls, so a frame split over several reads is parsed once
            // its stop character has arrived.
            _buffer.Append(data);

            // Without a stop character no frame can be complete, so nothing is parsed and null is
            // returned.
            if (_buffer.ToString().IndexOf(MESSAGE_STOP) == -1)
            {
                return null;
            }

            BaseMessage message = null;
            dynamic messageData = null;

            // parseState 0 waits for the start character, 1-2 read the address, 3 the type, 4 the
            // number, 5-6 the length, 7 the payload, 8 the checksum and 9 the stop character.
            int parseState = 0;
            int index = 0;
            int checksum = 0;
            string address = string.Empty;
            // '\xFFFF' marks the type and number as not yet read.
            char messageType = '\xFFFF';
            char messageNumber = '\xFFFF';
            int messageLength = 0;
            int addressValue = 0;
            bool removeBuffer = false;
            // Points just past the last frame that was accepted or failed to decode; the buffer is
            // trimmed up to here.
            int consumed = 0;

            var messageBuilder = new StringBuilder();

            // Frames may contain escaped control characters, so the scan tracks runs of 0x01. Once
            // two consecutive 0x01 characters have been processed, the next character is skipped
            // and the count restarts. If that skip would run past the end of the buffer, the scan
            // stops and leaves the rest for a later call. The first frame accepted ends the scan.
            for (int i = 0; i < _buffer.Length && message == null; i++)
            {
                /* Control Characters may not appear in the message.  Control Characters are all Characters  under  decimal  32.    If  a  Control  Character
                   appears in the message, then it must be preceded by a Control Character (x01) to make clear that it is not a control slash*/
                if (index == 2)
                {
                    if (i >= _buffer.Length - 1)
                    {
                        break;
                    }

                    i++;
                    index = 0;
                }

                // Counts consecutive 0x01 characters; any other character resets the run.
                if (_buffer[i] == '\x01')
                {
                    index++;
                }
                else
                {
                    index = 0;
                }

                switch (parseState)
                {
                    case 0:
                        if (_buffer[i] == MESSAGE_START)
                        {
                            // A start character resets every per-frame value, so a frame abandoned
                            // halfway leaves nothing behind for the next one.
                            checksum = 0;
                            address = string.Empty;
                            messageType = '\xFFFF';
                            messageNumber = '\xFFFF';
                            messageLength = 0;
                            addressValue = 0;
                            messageBuilder.Clear();
                            parseState++;
                        }
                        break;

                    case 1:
                        address = _buffer[i].ToString();
                        // The checksum is an XOR of every character from the address through the
                        // payload; the start character is not part of it.
                        checksum ^= _buffer[i];
                        parseState++;
                        break;

                    case 2:
                        address += _buffer[i].ToString();
                        checksum ^= _buffer[i];
                        // The two address characters are converted from BCD and parsed. A
                        // non-numeric value or a different address sends the scan back to waiting
                        // for a start character.
                        address = Util.ConvertBCDToString(address);

                        if (int.TryParse(address, out addressValue))
                        {
                            if (addressValue == _address)
                            {
                                parseState++;
                            }
                            else
                            {
                                parseState = 0;
                            }
                        }
                        else
                        {
                            parseState = 0;
                        }
                        break;

                    case 3:
                        messageType = _buffer[i];
                        checksum ^= _buffer[i];
                        parseState++;
                        break;

                    case 4:
                        messageNumber = _buffer[i];
                        checksum ^= _buffer[i];
                        parseState++;
                        break;

                    case 5:
                        // The length arrives high character first, so 1 and then 44 give 300.
                        messageLength = _buffer[i] * 256;
                        checksum ^= _buffer[i];
                        parseState++;
                        break;

                    case 6:
                        messageLength += _buffer[i];
                        checksum ^= _buffer[i];

                        // A zero length skips the payload state and goes straight to the checksum.
                        if (messageLength == 0)
                        {
                            parseState = 8;
                            break;
                        }

                        parseState++;
                        break;

                    case 7:
                        messageBuilder.Append(_buffer[i]);
                        checksum ^= _buffer[i];

                        // The payload ends when the collected count reaches the declared length,
                        // and its characters are kept with their raw values.
                        if (messageBuilder.Length == messageLength)
                        {
                            parseState++;
                        }
                        break;

                    case 8:
                        // The checksum character is compared with the running XOR. A mismatch
                        // drops the frame, and scanning resumes from the next character.
                        if (_buffer[i] == checksum)
                        {
                            parseState++;
                        }
                        else
                        {
                            parseState = 0;
                        }
                        break;

                    case 9:
                        // Any character other than the stop character here also drops the frame,
                        // through the reset below.
                        if (_buffer[i] == MESSAGE_STOP)
                        {
                            BaseMessage messageReceived = null;

                            try
                            {
                                // An unknown type character makes the table lookup throw
                                // KeyNotFoundException; that is logged, the frame is skipped and
                                // it does not count as consumed.
                                messageReceived = MessageFactory.Create(_decodeMessageTypeMapping[messageType]);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", ex.Message);
                                parseState = 0;
                                continue;
                            }

                            // A software-controlled reply must carry the number last assigned by
                            // EncodeMessage: after sending number 130, a reply numbered 129 is
                            // ignored. Other messages are accepted whatever their number.
                            if (!messageReceived.IsSoftwareControl || messageNumber == _messageNumber)
                            {
                                messageReceived.Address = addressValue;
                                messageReceived.Number = messageNumber;
                                messageData = messageReceived.Data;

                                try
                                {
                                    // Dynamic dispatch again picks the DecodeMessageData overload
                                    // by the data's runtime type. Types without one reach the
                                    // IMessageData overload and keep their defaults.
                                    DecodeMessageData((dynamic)messageData, messageBuilder.ToString(), messageType);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", ex.Message);
                                    // A payload that fails to decode is consumed so it is not
                                    // parsed again, but no message is returned for it, and the
                                    // scan goes on to the next frame.
                                    removeBuffer = true;
                                    consumed = i + 1;
                                    parseState = 0;
                                    continue;
                                }

                                // Setting message ends the loop, so at most one message is
                                // returned per call; frames after it stay in the buffer for the
                                // next call.
                                message = messageReceived;
                                removeBuffer = true;
                                consumed = i + 1;
                            }
                        }

                        parseState = 0;
                        break;
                }
            }

            // Once a frame has been accepted or its payload failed to decode, the buffer is
            // trimmed up to the end of the last such frame, so a frame still arriving behind it
            // is kept. Otherwise it is cleared whenever the payload collected so far differs from
            // the length declared by the last header read. It is kept only when nothing was
            // consumed and the collected count equals the declared length, for example when no
            // start character was found at all.
            if (removeBuffer)
            {
                _buffer.Remove(0, consumed);
            }
            else if (messageBuilder.Length != messageLength)
            {
                _buffer.Clear();
            }

            return message;
        }

        /// <summary>
        /// Decodificar dados de uma mensagem - IMessageData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="data">Dados secundários da mensagem</param>
        /// <param name="type">Tipo da mensagem</param>
        private void DecodeMessageData(IMessageData messageData, string data, char type)
        {
            // Sem tratamento
        }

        /// <summary>
        /// Decodes one record into a RecordVO that is always added to Records. Any parse failure is
        /// stored in the record's Error rather than thrown.
        /// </summary>
        private void DecodeMessageData(CollectRecordData messageData, string data, char type)
        {
            int day, month, year, hour, minute, second = 0;
            var record = new RecordVO();

            try
            {
                // Digit positions after unpacking: 0-1 block number, 2-17 code, 18-27 day, month,
                // year, hour and minute, 28-29 event, 30-31 function, and 32-33 seconds when the
                // string is 34 digits long.
                data = Util.ConvertBCDToString(data);

                messageData.BlockNumber = Convert.ToInt32(data.Substring(0, 2));

                record.Code = data.Substring(2, 16);

                // Out-of-range values are replaced rather than rejected: a day outside 1-31 or a
                // month outside 1-12 becomes 1, and an hour over 23 or a minute over 59 becomes 0.
                // A day the month lacks, such as 31 with month 04, still makes the DateTime
                // constructor throw.
                day = (Convert.ToInt32(data.Substring(18, 2)) < 1 || Convert.ToInt32(data.Substring(18, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(18, 2));
                month = (Convert.ToInt32(data.Substring(20, 2)) < 1 || Convert.ToInt32(data.Substring(20, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(20, 2));
                // The century comes from the local clock: the first two digits of the current year
                // followed by the record's two-digit year.
                year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(22, 2));
                hour = Convert.ToInt32(data.Substring(24, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(24, 2));
                minute = Convert.ToInt32(data.Substring(26, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(26, 2));

                // A record without seconds, or with a seconds value over 59, keeps second at 0.
                if (data.Length == 34)
                {
                    int secondData = Convert.ToInt32(data.Substring(32, 2));

                    if (secondData <= 59)
                    {
                        second = secondData;
                    }
                }

                record.AccessDateTime = new DateTime(year, month, day, hour, minute, second);
                record.AccessEvent = BiopointAccessEventTypeHelper.GetGenericType(data.Substring(28, 2));
                record.Function = data.Substring(30, 2);

                // These updates feed the flags that later EmptyData decoding reports, so records
                // must be decoded before the status that should reflect them.
                if (record.AccessEvent == AccessEventType.IntrusionDetectionDeactivation)
                {
                    intrusionDetected = true;
                    isActuated = false;
                }
                else if (record.AccessEvent == AccessEventType.ActuationReleasingStart)
                {
                    isActuated = true;
                }
                else if (record.AccessEvent == AccessEventType.ActuationReleasingEnd)
                {
                    intrusionDetected = false;
                    isActuated = false;
                }
            }
            catch (Exception ex)
            {
                record.Error = ex;
            }

            messageData.Records.Add(record);
        }
        /// <summary>
        /// The code is digits 4-19 of the unpacked payload; the first four digits are not read.
        /// </summary>
        private void DecodeMessageData(DuplicatedFingerprintData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(4, 16);
        }
        /// <summary>
        /// ExistsRecord and ExistsFingerprint are true only for "01", and the operation mode is
        /// Offline only for "00"; any other value gives Inboard.
        /// </summary>
        private void DecodeMessageData(EmptyData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.ExistsRecord = data.Substring(0, 2) == "01" ? true : false;
            messageData.OperationModeType = (data.Substring(2, 2) == "00" ? EquipmentModeTypeEnum.Offline : EquipmentModeTypeEnum.Inboard);
            messageData.ExistsFingerprint = data.Substring(4, 2) == "01" ? true : false;
            messageData.FingerprintCount = 0;
            // These flags come from earlier CollectRecordData decoding, not from this payload.
            messageData.IsActuated = isActuated;
            messageData.IntrusionDetected = intrusionDetected;


            int value;
            // Digits 6-9 hold the fingerprint count, and a non-numeric value leaves the count at
            // 0.
            if (int.TryParse(data.Substring(6, 4), out value))
            {
                messageData.FingerprintCount = value;
            }
        }
        /// <summary>
        /// Digits 0-15 are the code, 16-17 the event and 18-19 the function. Date and time at 20-31
        /// are read only when the payload unpacks to exactly 32 digits; any other length stamps the
        /// local current time.
        /// </summary>
        private void DecodeMessageData(EndAccessData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(0, 16);

            messageData.EndAccessEventType = BiopointAccessEventTypeHelper.GetGenericType(data.Substring(16, 2));
            messageData.Function = data.Substring(18, 2);


            if (data.Length == 32)
            {
                // Same clamping as in CollectRecordData: an invalid day or month becomes 1, and an
                // invalid hour, minute or second becomes 0.
                int day = (Convert.ToInt32(data.Substring(20, 2)) < 1 || Convert.ToInt32(data.Substring(20, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(20, 2));
                int month = (Convert.ToInt32(data.Substring(22, 2)) < 1 || Convert.ToInt32(data.Substring(22, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(22, 2));
                int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(24, 2));
                int hour = Convert.ToInt32(data.Substring(26, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(26, 2));
                int minute = Convert.ToInt32(data.Substring(28, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(28, 2));
                int second = Convert.ToInt32(data.Substring(30, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(30, 2));

                messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Extended variant: the 20-digit code shifts every later field by four digits, so the
        /// timed form is 36 digits.
        /// </summary>
        private void DecodeMessageData(EndAccessExtendedData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(0, 20);

            messageData.EndAccessEventType = BiopointAccessEventTypeHelper.GetGenericType(data.Substring(20, 2));
            messageData.Function = data.Substring(22, 2);

            if (data.Length == 36)
            {
                int day = (Convert.ToInt32(data.Substring(24, 2)) < 1 || Convert.ToInt32(data.Substring(24, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(24, 2));
                int month = (Convert.ToInt32(data.Substring(26, 2)) < 1 || Convert.ToInt32(data.Substring(26, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(26, 2));
                int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(28, 2));
                int hour = Convert.ToInt32(data.Substring(30, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(30, 2));
                int minute = Convert.ToInt32(data.Substring(32, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(32, 2));
                int second = Convert.ToInt32(data.Substring(34, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(34, 2));

                messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Digits 2-3 are the packet number, 4-7 the counter, 8-27 the code, 28 and 29 one digit
        /// each for the default and alternative fingerprint types, 30-31 the total of packets, and
        /// the template runs from 32 to the end. Digits 0-1 are not read.
        /// </summary>
        private void DecodeMessageData(FingerprintData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.NumberOfThePacket = data.Substring(2, 2);
            messageData.Counter = data.Substring(4, 4);
            messageData.Code = data.Substring(8, 20);

            // Each single digit is padded to two before the lookup, so "3" is looked up as "03".
            messageData.DefaultFingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(28, 1).PadLeft(2, '0'));
            messageData.AlternativeFingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(29, 1).PadLeft(2, '0'));

            messageData.TotalOfPackets = data.Substring(30, 2);

            messageData.Template = data.Substring(32, data.Length - 32);
        }
        /// <summary>
        /// The new format adds template format at 32-33 and template quantity at 34-35, so the
        /// template starts at digit 36.
        /// </summary>
        private void DecodeMessageData(FingerprintNewFormatData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.NumberOfThePacket = data.Substring(2, 2);
            messageData.Counter = data.Substring(4, 4);
            messageData.Code = data.Substring(8, 20);

            messageData.DefaultFingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(28, 1).PadLeft(2, '0'));
            messageData.AlternativeFingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(29, 1).PadLeft(2, '0'));

            messageData.TotalOfPackets = data.Substring(30, 2);

            messageData.TemplateBiometricFormatType = BiopointTemplateBiometricFormatTypeHelper.GetGenericType(data.Substring(32, 2));
            messageData.QuantityTemplateBiometricType = BiopointQuantityTemplateBiometricTypeHelper.GetGenericType(data.Substring(34, 2));

            messageData.Template = data.Substring(36, data.Length - 36);
        }
        /// <summary>
        /// Digits 0-15 are the code, 16-17 the inquiry type, 18-19 the direction, 20-21 the
        /// function and 22-23 the fingerprint type. Date and time at 24-35 are read only for a
        /// 36-digit payload; otherwise the local current time is used.
        /// </summary>
        private void DecodeMessageData(InquireAccessData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(0, 16);
            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(data.Substring(16, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(18, 2));

            messageData.Function = data.Substring(20, 2);
            messageData.FingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(22, 2));

            if (data.Length == 36)
            {
                int day = (Convert.ToInt32(data.Substring(24, 2)) < 1 || Convert.ToInt32(data.Substring(24, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(24, 2));
                int month = (Convert.ToInt32(data.Substring(26, 2)) < 1 || Convert.ToInt32(data.Substring(26, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(26, 2));
                int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(28, 2));
                int hour = Convert.ToInt32(data.Substring(30, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(30, 2));
                int minute = Convert.ToInt32(data.Substring(32, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(32, 2));
                int second = Convert.ToInt32(data.Substring(34, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(34, 2));

                messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Mixed payload. The first nine characters are BCD and unpack to the inquiry type,
        /// direction, function and date read at digits 0-17. Characters 9 and 10 are skipped, and
        /// the alphanumeric code is the raw text from character 11 on. The date is always parsed
        /// here, with the usual clamping.
        /// </summary>
        private void DecodeMessageData(InquireAccessWithCodeAlphanumericData messageData, string data, char type)
        {
            string messageDataValue = Util.ConvertBCDToString(data.Substring(0, 9));
            string codeAlphanumeric = data.Substring(11 /* invis char*/);

            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(messageDataValue.Substring(0, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(messageDataValue.Substring(2, 2));
            messageData.Function = messageDataValue.Substring(4, 2);
            messageData.CodeAlphanumeric = codeAlphanumeric;

            int day = (Convert.ToInt32(messageDataValue.Substring(6, 2)) < 1 || Convert.ToInt32(messageDataValue.Substring(6, 2)) > 31) ? 1 : Convert.ToInt32(messageDataValue.Substring(6, 2));
            int month = (Convert.ToInt32(messageDataValue.Substring(8, 2)) < 1 || Convert.ToInt32(messageDataValue.Substring(8, 2)) > 12) ? 1 : Convert.ToInt32(messageDataValue.Substring(8, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + messageDataValue.Substring(10, 2));
            int hour = Convert.ToInt32(messageDataValue.Substring(12, 2)) > 23 ? 0 : Convert.ToInt32(messageDataValue.Substring(12, 2));
            int minute = Convert.ToInt32(messageDataValue.Substring(14, 2)) > 59 ? 0 : Convert.ToInt32(messageDataValue.Substring(14, 2));
            int second = Convert.ToInt32(messageDataValue.Substring(16, 2)) > 59 ? 0 : Convert.ToInt32(messageDataValue.Substring(16, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

        }
        /// <summary>
        /// Extended variant: the 20-digit code moves the fingerprint type to 26-27, so the timed
        /// form is 40 digits.
        /// </summary>
        private void DecodeMessageData(InquireAccessExtendedData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(0, 20);
            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(data.Substring(20, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(22, 2));

            messageData.Function = data.Substring(24, 2);
            messageData.FingerprintType = BiopointFingerprintTypeHelper.GetGenericType(data.Substring(26, 2));

            if (data.Length == 40)
            {
                int day = (Convert.ToInt32(data.Substring(28, 2)) < 1 || Convert.ToInt32(data.Substring(28, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(28, 2));
                int month = (Convert.ToInt32(data.Substring(30, 2)) < 1 || Convert.ToInt32(data.Substring(30, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(30, 2));
                int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(32, 2));
                int hour = Convert.ToInt32(data.Substring(34, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(34, 2));
                int minute = Convert.ToInt32(data.Substring(36, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(36, 2));
                int second = Convert.ToInt32(data.Substring(38, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(38, 2));

                messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Digits 0-15 are the code, 16-21 the inquiry type, direction and function, and 22-33 the
        /// date, always present and clamped as elsewhere. Then come 34-35 the
        /// additional-information type, 36-39 its size, and size*2 digits of data from 40.
        /// </summary>
        private void DecodeMessageData(InquireAccessForAuthorizerData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.Code = data.Substring(0, 16);
            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(data.Substring(16, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(18, 2));

            messageData.Function = data.Substring(20, 2);

            int day = (Convert.ToInt32(data.Substring(22, 2)) < 1 || Convert.ToInt32(data.Substring(22, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(22, 2));
            int month = (Convert.ToInt32(data.Substring(24, 2)) < 1 || Convert.ToInt32(data.Substring(24, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(24, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(26, 2));
            int hour = Convert.ToInt32(data.Substring(28, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(28, 2));
            int minute = Convert.ToInt32(data.Substring(30, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(30, 2));
            int second = Convert.ToInt32(data.Substring(32, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(32, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

            messageData.AdditionalInformationType = BiopointAdditionalInformationTypeHelper.GetGenericType(data.Substring(34, 2));
            // The four size digits are packed back with ConvertStringToBCD, turned into text by
            // ConvertStringToHexa and parsed as base 16. Each unit of the result covers two data
            // digits, hence the doubling below.
            messageData.AdditionalInformationSize = (short)Convert.ToInt16(Util.ConvertStringToHexa(Util.ConvertStringToBCD(data.Substring(36, 4))), 16);
            messageData.AdditionalInformationData = data.Substring(40, messageData.AdditionalInformationSize * 2);
        }
        /// <summary>
        /// Fixed layout: four six-digit counters, a two-digit max digit count, the clamped date at
        /// 26-37, then actuation, checker, entrance side, activated and controlled-access flags at
        /// two digits each, and a four-digit firmware version at 48-51.
        /// </summary>
        private void DecodeMessageData(StatusResponseData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.RecordCount = Convert.ToInt32(data.Substring(0, 6));
            messageData.RecordBufferSize = Convert.ToInt32(data.Substring(6, 6));
            messageData.CredentialCount = Convert.ToInt32(data.Substring(12, 6));
            messageData.CredentialListSize = Convert.ToInt32(data.Substring(18, 6));
            messageData.MaxDigitCount = Convert.ToInt32(data.Substring(24, 2));

            int day = (Convert.ToInt32(data.Substring(26, 2)) < 1 || Convert.ToInt32(data.Substring(26, 2)) > 31) ? 1 : Convert.ToInt32(data.Substring(26, 2));
            int month = (Convert.ToInt32(data.Substring(28, 2)) < 1 || Convert.ToInt32(data.Substring(28, 2)) > 12) ? 1 : Convert.ToInt32(data.Substring(28, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(30, 2));
            int hour = Convert.ToInt32(data.Substring(32, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(32, 2));
            int minute = Convert.ToInt32(data.Substring(34, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(34, 2));
            int second = Convert.ToInt32(data.Substring(36, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(36, 2));

            messageData.CurrentDateTime = new DateTime(year, month, day, hour, minute, second);

            messageData.Actuation = BiopointActuationTypeHelper.GetGenericType(data.Substring(38, 2));
            messageData.Checker = (BiopointCheckerTypeHelper.GetGenericType(data.Substring(40, 2)));
            // The entrance side is Left only for "01"; any other value reads as Right.
            messageData.EntranceDirectionType = data.Substring(42, 2) == "01" ? EntranceDirectionTypeEnum.Left : EntranceDirectionTypeEnum.Right;
            messageData.Activated = data.Substring(44, 2) == "01" ? true : false;
            messageData.ControlledAccess = data.Substring(46, 2) == "01" ? true : false;
            messageData.FirmwareVersion = data.Substring(48, 4);
        }
        private void DecodeMessageData(ResultData messageData, string data, char type)
        {
            // DecodeMessage maps '`', 'a' and 'c' to Result, and here the raw type character picks
            // the status. Any other character leaves Status unchanged, and the payload is not
            // read.
            switch (type)
            {
                case '`':// Ack
                    messageData.Status = ResultStatusType.Ack;
                    break;

                case 'a':
                    messageData.Status = ResultStatusType.AckWithData;
                    break;

                case 'c':
                    messageData.Status = ResultStatusType.AckWithoutData;
                    break;


            }
        }

        //InquireFingerprintData
        private void DecodeMessageData(InquireFingerprintData messageData, string data, char type)
        {
            // Unlike the access decoders, the date fields here are not clamped. An out-of-range
            // value makes the DateTime constructor throw, and DecodeMessage logs the error and
            // consumes the frame.
            data = Util.ConvertBCDToString(data);

            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(data.Substring(0, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(2, 2));

            messageData.Function = data.Substring(4, 2);

            int day = Convert.ToInt32(data.Substring(6, 2));
            int month = Convert.ToInt32(data.Substring(8, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(10, 2));
            int hour = Convert.ToInt32(data.Substring(12, 2));
            int minute = Convert.ToInt32(data.Substring(14, 2));
            int second = Convert.ToInt32(data.Substring(16, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

            // The size is digits 18-19 packed back into one character whose code becomes the size.
            // The fingerprint is everything from digit 20, whatever that size says.
            messageData.FingerprintSize = Convert.ToInt32(Convert.ToChar(Util.ConvertStringToBCD(data.Substring(18, 2))));
            messageData.Fingerprint = data.Substring(20, data.Length - 20);
        }

        private void DecodeMessageData(InquireFingerprintNewFormatData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.AccessInquiryType = BiopointInquireAccessTypeHelper.GetGenericType(data.Substring(0, 2));
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(2, 2));

            messageData.Function = data.Substring(4, 2);

            int day = Convert.ToInt32(data.Substring(6, 2));
            int month = Convert.ToInt32(data.Substring(8, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(10, 2));
            int hour = Convert.ToInt32(data.Substring(12, 2));
            int minute = Convert.ToInt32(data.Substring(14, 2));
            int second = Convert.ToInt32(data.Substring(16, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

            messageData.TemplateBiometricFormatType = BiopointTemplateBiometricFormatTypeHelper.GetGenericType(data.Substring(18, 2));

            // The new format puts template format at 18-19 and a four-digit base-16 size at 20-23;
            // for example, "0120" gives 288.
            messageData.FingerprintSize = Convert.ToInt32(data.Substring(20, 4), 16);
            messageData.Fingerprint = data.Substring(24, data.Length - 24);
        }

        /// <summary>
        /// The inquiry type is set to FingerprintDatabase because this payload has no field for it,
        /// and the direction starts at digit 0.
        /// </summary>
        private void DecodeMessageData(InquireFingerprintDataBaseData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.AccessInquiryType = AccessInquiryType.FingerprintDatabase;
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(0, 2));

            messageData.Function = data.Substring(2, 2);

            int day = Convert.ToInt32(data.Substring(4, 2));
            int month = Convert.ToInt32(data.Substring(6, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(8, 2));
            int hour = Convert.ToInt32(data.Substring(10, 2));
            int minute = Convert.ToInt32(data.Substring(12, 2));
            int second = Convert.ToInt32(data.Substring(14, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

            // The identifier length is decimal, and an odd length is preceded by one padding
            // digit. So length 11 covers digits 19-29, and length 10 covers 18-27.
            messageData.IndentifierLenght = Convert.ToInt32(data.Substring(16, 2));

            var indexStart = (messageData.IndentifierLenght % 2 == 0) ? 18 : 19;

            messageData.Identifier = data.Substring(indexStart, messageData.IndentifierLenght);

            // The size follows the identifier as two digits packed back into one character, and
            // the fingerprint is the size*2 digits after it. With identifier length 10, the size
            // sits at 28-29 and the fingerprint starts at 30.
            messageData.FingerprintSize = Convert.ToInt32(Convert.ToChar(Util.ConvertStringToBCD(data.Substring(indexStart + messageData.IndentifierLenght, 2))));
            messageData.Fingerprint = data.Substring(indexStart + 2 + messageData.IndentifierLenght, messageData.FingerprintSize * 2);
        }

        /// <summary>
        /// Same identifier handling as InquireFingerprintDataBaseData. After the identifier come a
        /// two-digit template format, a four-digit base-16 size and then size*2 fingerprint digits.
        /// </summary>
        private void DecodeMessageData(InquireFingerprintDataBaseNewFormatData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);

            messageData.AccessInquiryType = AccessInquiryType.FingerprintDatabase;
            messageData.AccessDirectionType = BiopointAccessDirectionTypeHelper.GetGenericType(data.Substring(0, 2));

            messageData.Function = data.Substring(2, 2);

            int day = Convert.ToInt32(data.Substring(4, 2));
            int month = Convert.ToInt32(data.Substring(6, 2));
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(8, 2));
            int hour = Convert.ToInt32(data.Substring(10, 2));
            int minute = Convert.ToInt32(data.Substring(12, 2));
            int second = Convert.ToInt32(data.Substring(14, 2));

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);

            messageData.IndentifierLenght = Convert.ToInt32(data.Substring(16, 2));

            var indexStart = (messageData.IndentifierLenght % 2 == 0) ? 18 : 19;

            messageData.Identifier = data.Substring(indexStart, messageData.IndentifierLenght);

            messageData.TemplateBiometricFormatType = BiopointTemplateBiometricFormatTypeHelper.GetGenericType(data.Substring(indexStart + messageData.IndentifierLenght, 2));

            messageData.FingerprintSize = Convert.ToInt32(data.Substring(indexStart + 2 + messageData.IndentifierLenght, 4), 16);
            messageData.Fingerprint = data.Substring(indexStart + 6 + messageData.IndentifierLenght, messageData.FingerprintSize * 2);
        }

        #endregion IHardwareProtocol
    }
}
