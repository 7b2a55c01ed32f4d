/*
 * Translates between message objects and the character frames exchanged with access-control
 * terminals, in both directions. EncodeMessage assigns a message number and picks the
 * one-character type code from a table. Dynamic dispatch on the runtime data type then chooses an
 * EncodeMessageData overload, and the result is wrapped as START, type, number, two-character
 * length, data, checksum, STOP. DecodeMessage appends incoming text to a buffer kept between calls
 * and scans it for a frame whose XOR checksum matches. It builds the message through
 * MessageFactory, fills its data through the matching DecodeMessageData overload, and keeps it
 * only if its terminal number is among the configured addresses.
 */
namespace JaltaRen.Communication.Provider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using JaltaRen.Communication.Common;
    using JaltaRen.Communication.Common.EnumType;
    using JaltaRen.Communication.Entities;
    using JaltaRen.Communication.Messages;
    using JaltaRen.Communication.Logger;
    using JaltaRen.SharedTypes.Enums;

    /// <summary>
    /// Protocolo do hardware CM3
    /// </summary>
    public class CM3Protocol : IHardwareProtocol
    {
        // Códigos dos parâmetros de mensagem
        private const string ACCESS_NOT_COMPLETED_PARAMETER_NUMBER = "02";
        /// <summary>
        /// Most of these codes are reused for their two-digit value rather than their meaning. "01"
        /// is the one-pair count of nearly every configuration record, the on value of boolean
        /// fields, the remove operation in credential headers, the credential list code for
        /// clearing, and an item or group code in several records.
        /// </summary>
        private const string ACCESS_SENSOR_PARAMETER_NUMBER = "01";
        /// <summary>
        /// "00" likewise serves as the off value of boolean fields and the add operation in
        /// credential headers. It is also the item code of many first records, the group code of
        /// actuation records and the clear-all list code.
        /// </summary>
        private const string ACTUATION_PARAMETER_NUMBER = "00";
        /// <summary>
        /// "03" is the open-door and fallback direction in AllowAnAccess, one of the hidden
        /// encryption values and the group code of actuation-request records.
        /// </summary>
        private const string ACTUATION_REQUEST_PARAMETER_NUMBER = "03";
        /// <summary>
        /// "21" is the biometric group code and also the item code of the biometric card-format
        /// record inside group 20.
        /// </summary>
        private const string BIOMETRICS_PARAMETER_NUMBER = "21";
        /// <summary>
        /// "04" serves as the quiescent-signal item code in several groups, as the pair count of
        /// the 2-of-5 record, as the technical-menu permission of supervisors and as a hidden
        /// encryption value.
        /// </summary>
        private const string BURLA_PARAMETER_NUMBER = "04";
        /// <summary>
        /// "11" opens the fixed communication record and is also the list code that clears
        /// functions.
        /// </summary>
        private const string COMMUNICATION_PARAMETER_NUMBER = "11";
        /// <summary>
        /// "05" is the direction group code and, inside the actuation and safe groups, the item
        /// that carries the pulse time.
        /// </summary>
        private const string CONFIGURE_DIRECTION_PARAMETER_NUMBER = "05";
        /// <summary>
        /// "20" is the read-format group code. It is also the count field of every card-format
        /// record, declaring 20 value pairs.
        /// </summary>
        private const string DATA_READ_TYPE_PARAMETER_NUMBER = "20";
        /// <summary>
        /// "10" is the date/time group, an actuation item, a value in the fixed safe records and
        /// the list code that clears system messages.
        /// </summary>
        private const string DST_PARAMETER_NUMBER = "10";
        /// <summary>
        /// "24" is the extended read group that holds the smart card and smart proximity records.
        /// </summary>
        private const string EXT_DATA_READ_TYPE_PARAMETER_NUMBER = "24";
        private const string KEYBOARD_PARAMETER_NUMBER = "22";
        private const string READING_MODE_PARAMETER_NUMBER = "23";
        /// <summary>
        /// "30" and the next code open the in-list and not-in-list rule records. Inside the
        /// read-format group they are also the item codes of the Wiegand26 flag and its card
        /// format.
        /// </summary>
        private const string RULE_IN_THE_LIST_PARAMETER_NUMBER = "30";
        private const string RULE_NOT_IN_THE_LIST_PARAMETER_NUMBER = "31";
        /// <summary>
        /// "06" and "07" open the two safe groups. "06" is also the sensor-timeout item, the pair
        /// count of the smart card key record and the supervisor value granting both permissions.
        /// </summary>
        private const string SAFE_ACTUATION_PARAMETER_NUMBER = "06";
        private const string SAFE_SENSOR_PARAMETER_NUMBER = "07";

        // Códigos dos parâmetros de resposta de comando
        private const string ADD_FIRMWARE_TO_TERMINAL = "<?";
        private const string ADD_FIRMWARE_TO_TERMINAL_RESPONSE = ":5";
        private const string ADD_OR_REMOVE_CREDENTIAL = "1=";
        private const string CLEAR_PROGRAMMING = "<0";
        private const string SET_DATE_TIME = "<1";
        private const string SET_GENERAL_CONFIG = "<2";
        private const string SEND_FINGERPRINT = "<9";

        // Códigos dos parâmetros de mensagem (novas)
        private const string REMOVE_INDIVIDUAL_FINGERPRINT = "1<";
        private const string ACTIVATE_OR_DEACTIVATE_EQUIPMENT = ":4";

        /// <summary>
        /// Function code matched in collect records to recognise responses to AllowAnAccess.
        /// </summary>
        private const string ALLOWANACCESS = "65";

        /// <summary>
        /// Frame delimiters. EncodeMessage inserts START only after the checksum is appended, so
        /// START is outside the checksum. DecodeMessage does nothing until a STOP character is
        /// present somewhere in its buffer.
        /// </summary>
        private const char MESSAGE_START = 'ø';
        private const char MESSAGE_STOP = 'ð';

        /// <summary>
        /// Type code of the newer collect-record layout. The constructor maps it to
        /// SoftwareValidation, like 'C'. The CollectRecordData decoder checks for it to read the
        /// record count two digits later and an extra two-digit inquiry field in each record.
        /// </summary>
        private const char NEW_COLLECT_RECORD_TYPE = 'E';

        /// <summary>
        /// Range of message numbers; they are handed out as characters from 0 to 255.
        /// </summary>
        private const byte MIN_MESSAGE_NUMBER = 0;
        private const byte MAX_MESSAGE_NUMBER = 255;

        /// <summary>
        /// Range of collect block numbers, which fit the two-digit block field.
        /// </summary>
        private const int MIN_BLOCK_NUMBER = 0;
        private const int MAX_BLOCK_NUMBER = 99;

        // Tamanho do campo de dados
        private const int MESSAGE_DATA_SIZE = 200;

        // Endereços dos coletores configurados no software
        private List<int> _addresses = new List<int>();

        // Número da mensagem atual
        private byte _messageNumber = MAX_MESSAGE_NUMBER;

        // Buffer com decodificação parcial da última mensagem
        private StringBuilder _buffer = new StringBuilder();

        // Dicionário que faz o mapeamento do código da mensagem para enumeração do protocolo de comunicação
        private Dictionary<MessageType, char> _encodeMessageTypeMapping = new Dictionary<MessageType, char>();

        // Dicionário que faz o mapeamento da enumeração do protocolo de comunicação para código da mensagem
        private Dictionary<char, MessageType> _decodeMessageTypeMapping = new Dictionary<char, MessageType>();

        // Número do bloco atual na coleta de marcações
        private int _blockNumber = MAX_BLOCK_NUMBER;

        /// <summary>
        /// Lock object used only around the message-number assignment in
        /// EncodeMessage(BaseMessage).
        /// </summary>
        private readonly object _syncContext = new object();

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="config">Configuração da comunicação</param>
        public CM3Protocol(CommunicationConfig config)
        {
            // Every configured hardware address is copied in order. A repeated address is stored
            // twice, and SetMapOfTerminalsData then counts its bit twice.
            foreach (var hardware in config.HardwareConfigs)
            {
                this._addresses.Add(hardware.Address);
            }

            // Type codes are single characters placed right after START. Dictionary.Add throws on
            // a repeated key, so each MessageType may appear only once here, even when several
            // types share a code.
            this._encodeMessageTypeMapping.Add(MessageType.RequestDateTimeAndNumber, '`');
            // GenericAdd and GenericRemove share this code; EncodeMessageData(ListContext)
            // separates them by flags, operation digits and whether a password follows.
            this._encodeMessageTypeMapping.Add(MessageType.GenericAdd, '\x001D');
            // All eight clear variants share one code. The list code appended by
            // EncodeClearMessageData selects what is cleared.
            this._encodeMessageTypeMapping.Add(MessageType.ClearCommandsProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearCredentialProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearFunctionsProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearFingerprintsProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearSupervisorProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearUserMessagesProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearAllProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.ClearSystemMessagesProgramming, 'À');
            this._encodeMessageTypeMapping.Add(MessageType.RequestAccessFingerIdentification, '\x0083');
            this._encodeMessageTypeMapping.Add(MessageType.SetMapOfTerminals, '\x0081');
            this._encodeMessageTypeMapping.Add(MessageType.MemoryFormat, '\x0091');
            this._encodeMessageTypeMapping.Add(MessageType.AddCredential, '\x0080');
            this._encodeMessageTypeMapping.Add(MessageType.NotAddCredential, 'Ñ');
            this._encodeMessageTypeMapping.Add(MessageType.RemoveCredential, '\x0082');
            this._encodeMessageTypeMapping.Add(MessageType.GenericRemove, '\x001D');
            this._encodeMessageTypeMapping.Add(MessageType.NotRemoveCredential, 'Ó');
            this._encodeMessageTypeMapping.Add(MessageType.SetTerminalAddress, 'Ô');
            this._encodeMessageTypeMapping.Add(MessageType.SetDateTimeAndDst, 'Á');
            this._encodeMessageTypeMapping.Add(MessageType.ConfigureTerminal, 'Ï');
            this._encodeMessageTypeMapping.Add(MessageType.SendFirmwareToTerminal, 'Í');
            this._encodeMessageTypeMapping.Add(MessageType.SendFirmwareOrBootloaderToTerminal, 'Î');
            this._encodeMessageTypeMapping.Add(MessageType.SendFingerprint, 'É');
            this._encodeMessageTypeMapping.Add(MessageType.SetGeneralConfig, 'Â');
            this._encodeMessageTypeMapping.Add(MessageType.SetIpGatewaySubnetMask, 'Ê');
            this._encodeMessageTypeMapping.Add(MessageType.SetMACAddress, 'Ë');
            this._encodeMessageTypeMapping.Add(MessageType.AddSupervisor, 'Ú');
            this._encodeMessageTypeMapping.Add(MessageType.AddCardToList, 'p');
            this._encodeMessageTypeMapping.Add(MessageType.OpenList, 'Ò');
            this._encodeMessageTypeMapping.Add(MessageType.CloseList, 'Ð');
            this._encodeMessageTypeMapping.Add(MessageType.AllowAnAccess, 'e');
            this._encodeMessageTypeMapping.Add(MessageType.SendBootloaderToTerminal, 'Ì');
            this._encodeMessageTypeMapping.Add(MessageType.ActivateOrDeactivateEquipment, '¤');
            this._encodeMessageTypeMapping.Add(MessageType.SendBootloaderDataToTerminal, 'a');
            this._encodeMessageTypeMapping.Add(MessageType.RemoveFingerprint, '\x001C');

            // Incoming type codes. 'C' and 'E' both yield SoftwareValidation; the raw code is kept
            // so the collect-record decoder can choose between its two layouts.
            this._decodeMessageTypeMapping.Add('C', MessageType.SoftwareValidation);
            this._decodeMessageTypeMapping.Add(NEW_COLLECT_RECORD_TYPE, MessageType.SoftwareValidation);
            this._decodeMessageTypeMapping.Add('@', MessageType.StatusResponse);
            this._decodeMessageTypeMapping.Add('P', MessageType.ExtendedStatusResponse);
            this._decodeMessageTypeMapping.Add('0', MessageType.OperationStatusResponse);
            // Four codes produce a Result message. DecodeMessageData(ResultData) reads the raw
            // code to set success, failure, in progress or finished with recording errors.
            this._decodeMessageTypeMapping.Add('\0', MessageType.Result);
            this._decodeMessageTypeMapping.Add('\x0001', MessageType.Result);
            this._decodeMessageTypeMapping.Add('c', MessageType.Result);
            this._decodeMessageTypeMapping.Add('D', MessageType.Result);
            this._decodeMessageTypeMapping.Add(' ', MessageType.StatusAndTimeResponse);
            // Access inquiry and end-of-access frames. GetTerminalNumber reads their terminal
            // number back for the address filter in DecodeMessage.
            this._decodeMessageTypeMapping.Add('A', MessageType.InquireAccess);
            this._decodeMessageTypeMapping.Add('B', MessageType.EndAccess);
        }

        /// <summary>
        /// Obtém o próximo número da mensagem atual do protocolo
        /// </summary>
        /// <returns>Número da mensagem</returns>
        private char GetNextMessageNumber()
        {
            // A byte increment past 255 wraps to 0 in an unchecked context, so numbers cycle 0, 1,
            // ..., 255, 0.
            this._messageNumber++;

            if (this._messageNumber < MIN_MESSAGE_NUMBER || this._messageNumber > MAX_MESSAGE_NUMBER)
            {
                this._messageNumber = MIN_MESSAGE_NUMBER;
            }

            // Returned as a character so it can be written straight into the frame as one
            // position.
            return (char)this._messageNumber;
        }

        /// <summary>
        /// Obtém o próximo número do bloco de coleta de marcações
        /// </summary>
        /// <returns>Número do bloco de coleta de marcações</returns>
        private int GetNextBlockNumber()
        {
            // Cycles 0 to 99: from 99 the increment gives 100, which the range check resets to 0.
            this._blockNumber++;

            if (this._blockNumber < MIN_BLOCK_NUMBER || this._blockNumber > MAX_BLOCK_NUMBER)
            {
                this._blockNumber = MIN_BLOCK_NUMBER;
            }

            return this._blockNumber;
        }

        #region Codificação de mensagens de comando

        /// <summary>
        /// Codifica a mensagem em string
        /// </summary>
        /// <param name="message">Mensagem</param>
        /// <returns>Representação da mensagem em string</returns>
        public string EncodeMessage(BaseMessage message)
        {
            // Only the counter update is locked. Type lookup, data encoding and frame assembly run
            // outside the lock.
            lock (this._syncContext)
            {
                // Messages not flagged as software-controlled keep the number already stored in
                // them, so the counter does not advance for them.
                if (message.IsSoftwareControl)
                {
                    message.Number = this.GetNextMessageNumber();
                }
            }

            // A type missing from the table encodes as '\0' rather than throwing.
            char messageType = this.EncodeMessageType(message);
            // The cast to dynamic defers the overload choice to run time, so the overload for the
            // actual data class is used. A class with no overload of its own falls to the
            // IMessageData version and yields an empty data field.
            string messageData = this.EncodeMessageData((dynamic)message.Data, message.Address);

            StringBuilder encodedMessage = new StringBuilder();

            encodedMessage.Append(messageType);
            encodedMessage.Append(message.Number);
            // Data length in two characters, high then low: 300 characters gives (char)1 and
            // (char)44. The decoder rebuilds it as first * 256 + second, so lengths up to 65535
            // round-trip.
            encodedMessage.Append((char)(messageData.Length / 256));
            encodedMessage.Append((char)(messageData.Length % 256));
            encodedMessage.Append(messageData);
            // The checksum covers type, number, length and data as built so far. DecodeMessage
            // checks it as the XOR of those same characters.
            encodedMessage.Append(Util.CalculateChecksum(encodedMessage.ToString()));
            // STOP follows the checksum and is not covered by it.
            encodedMessage.Append(MESSAGE_STOP);

            // Inserted last so START stays outside the checksum computed above.
            encodedMessage.Insert(0, MESSAGE_START);

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica o tipo da mensagem
        /// </summary>
        /// <param name="message">Mensagem de comando</param>
        /// <returns>Tipo da mensagem codificado em caractere</returns>
        protected char EncodeMessageType(BaseMessage message)
        {
            // Looked up with ContainsKey, so an unmapped type yields '\0'. The list overload of
            // EncodeMessage indexes the table directly and throws KeyNotFoundException instead.
            if (this._encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return this._encodeMessageTypeMapping[message.Type];
            }

            // '\0' here is only the encode fallback; the decode table separately uses '\0' as an
            // incoming success code.
            return '\0';
        }

        /// <summary>
        /// Codifica os dados da mensagem em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem em string</returns>
        private string EncodeMessageData(IMessageData messageData, int address)
        {
            // Fallback for dynamic dispatch when no more specific overload exists. The frame then
            // carries a zero length and no data characters.
            return string.Empty;
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SaveFirmwareOnTerminalData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SaveFirmwareOnTerminalData em string</returns>
        private string EncodeMessageData(SaveFirmwareOnTerminalData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();
            // One bit per terminal, address 1 in bit 0. Address 3 gives 4, sent as (char)0 and
            // (char)4; address 12 gives 2048, sent as (char)8 and (char)0. Two characters hold the
            // bits of addresses 1 to 16.
            int terminalAddressMask = 1 << (address - 1);

            encodedMessage.Append((char)(terminalAddressMask / 256));
            encodedMessage.Append((char)(terminalAddressMask % 256));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo AddCredentialData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo AddCredentialData em string</returns>
        private string EncodeMessageData(AddCredentialData messageData, int address)
        {
            // Digit count rounded up to even: 7 becomes 8, and 8 stays 8. The code is later padded
            // to that width, so a seven-digit code gets one leading zero.
            int digitCountPar = messageData.DigitCount % 2 == 0 ? messageData.DigitCount : messageData.DigitCount + 1;
            // Add uses flags 1 and operation "00"; the remove overload below uses flags 0 and
            // operation "01".
            int flags = 0x01;
            string operation = ACTUATION_PARAMETER_NUMBER;

            // The helper receives the even count both for the header digits and for padding the
            // code.
            return this.GetCredentialMessageData(digitCountPar, messageData.Code, messageData.Password, address, flags, operation);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo RemoveCredentialData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo RemoveCredentialData em string</returns>
        private string EncodeMessageData(RemoveCredentialData messageData, int address)
        {
            int digitCountPar = messageData.DigitCount % 2 == 0 ? messageData.DigitCount : messageData.DigitCount + 1;
            int flags = 0;
            string operation = ACCESS_SENSOR_PARAMETER_NUMBER;

            // Removal passes an empty password, which GetCredentialMessageData pads to six zeros,
            // so add and remove frames have the same length for the same count.
            return this.GetCredentialMessageData(digitCountPar, messageData.Code, string.Empty, address, flags, operation);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo RemoveFingerprintData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo RemoveFingerprintData em string</returns>
        private string EncodeMessageData(RemoveFingerprintData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Padded to 20 digits with leading zeros. PadLeft never shortens, so a longer code
            // stays longer.
            string code = messageData.Code.PadLeft(20, '0');

            int terminalAddressMask = 1 << (address - 1);

            encodedMessage.Append(((char)(terminalAddressMask / 256)));
            encodedMessage.Append(((char)(terminalAddressMask % 256)));
            // Fingerprint removal sends only the mask and the 20-digit code: no header, flags or
            // digit count.
            encodedMessage.Append(Util.ConvertStringToBCD(code));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Shared body of single-credential add and remove. It writes a BCD header of operation
        /// plus two-digit count, two flag characters, the terminal mask, the code padded to
        /// digitCount and a six-digit password. For add with count 8, code "1234" and password
        /// "99", the header is "0008" and the flags are (char)0, (char)1. The code and password
        /// follow as "00001234" and "000099" in BCD.
        /// </summary>
        private string GetCredentialMessageData(int digitCount, string code, string password, int address, int flags, string operation)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Header digits: operation "00" with count 8 gives "0008"; a count below 10 is
            // zero-padded to two digits.
            encodedMessage.Append(Util.ConvertStringToBCD(operation + digitCount.ToString().PadLeft(2, '0')));
            // Flags split into two characters like the frame length: 1 gives (char)0 and (char)1.
            encodedMessage.Append((char)(flags / 256));
            encodedMessage.Append((char)(flags % 256));

            int terminalAddressMask = 1 << (address - 1);

            StringBuilder messageParameters = new StringBuilder();

            messageParameters.Append((char)(terminalAddressMask / 256));
            messageParameters.Append((char)(terminalAddressMask % 256));
            // digitCount is already even here, so the padded code has an even number of digits
            // whenever the code is no longer than that width.
            messageParameters.Append(Util.ConvertStringToBCD(code.PadLeft(digitCount, '0')));
            // Password fixed at six digits; an empty password becomes "000000".
            messageParameters.Append(Util.ConvertStringToBCD(password.PadLeft(6, '0')));

            encodedMessage.Append(messageParameters.ToString());

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo AccessResponseData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo AccessResponseData em string</returns>
        private string EncodeMessageData(AccessResponseData messageData, int address)
        {
            // The routing address overwrites TerminalNumber on the caller's object, so after
            // encoding the object shows the address it was sent to.
            messageData.TerminalNumber = address;

            var encodedMessage = new StringBuilder();

            // Terminal number as two decimal digits before BCD conversion, e.g. 5 as "05".
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.TerminalNumber.ToString().PadLeft(2, '0')));
            // Response and beep types go through the CM3 helper classes, which produce the digit
            // strings converted here.
            encodedMessage.Append(Util.ConvertStringToBCD(CM3AccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType)));
            encodedMessage.Append(Util.ConvertStringToBCD(CM3BeepTypeHelper.GetSpecificType(messageData.BeepType)));

            // Display text is fitted to 20 characters, padded on the right with spaces, and then
            // stripped of accents. This part is appended as plain characters, not converted to BCD
            // like the fields around it.
            string messageDisplayed = StringUtil.RemoveAccents(StringUtil.FormattingMessageToDisplay(messageData.MessageToDisplay, 20, ' ', PadSideType.Right));

            encodedMessage.Append(messageDisplayed);
            // AccessDirectionType is read through .Value, so it must be set. An empty nullable
            // throws InvalidOperationException, which propagates out of EncodeMessage.
            encodedMessage.Append(Util.ConvertStringToBCD(CM3AccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value)));
            // Store-card flag sent as "01" when set, "00" otherwise.
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.StoreCard ? ACCESS_SENSOR_PARAMETER_NUMBER : ACTUATION_PARAMETER_NUMBER));

            // Password responses append the password padded to six digits, and fingerprint
            // responses append the fingerprint digits. Other response types end after the
            // store-card flag.
            if (messageData.AccessResponseType == AccessResponseType.Password)
            {
                // Password padded to six digits, as in credential frames.
                encodedMessage.Append(Util.ConvertStringToBCD(messageData.Password.PadLeft(6, '0')));
            }
            else if (messageData.AccessResponseType == AccessResponseType.Fingerprint)
            {
                // Fingerprint digits go through BCD conversion as given, with no padding.
                encodedMessage.Append(Util.ConvertStringToBCD(messageData.Fingerprint));
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo InquireStatusData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo InquireStatusData em string</returns>
        private string EncodeMessageData(InquireStatusData messageData, int address)
        {
            // Only the target address is sent, as two digits: address 7 becomes "07" in BCD.
            // Nothing from the data object is encoded.
            return Util.ConvertStringToBCD(address.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Codifica uma mensagem do tipo InquireExtendedStatusData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo InquireExtendedStatusData em string</returns>
        private string EncodeMessageData(InquireExtendedStatusData messageData, int address)
        {
            // Same encoding as InquireStatusData: the two-digit target address in BCD.
            return Util.ConvertStringToBCD(address.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetDateTimeDSTData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetDateTimeDSTData em string</returns>
        private string EncodeMessageData(SetDateTimeDSTData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Fourteen digits: day, month, four-digit year, hour, minute and second, each
            // zero-padded by the format string.
            string currentDateTime = messageData.CurrentDate.ToString("ddMMyyyyHHmmss");

            // The 14 digits become the whole data field after BCD conversion.
            encodedMessage.Append(Util.ConvertStringToBCD(currentDateTime));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo OpenListData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo OpenListData em string</returns>
        private string EncodeMessageData(OpenListData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Mask of the target terminal, one bit per address as in the credential overloads.
            int terminalAddressMask = 1 << (address - 1);

            // The first data character is the encode-table code of the list's message type. That
            // type must be in the table, or the indexer throws KeyNotFoundException.
            encodedMessage.Append(this._encodeMessageTypeMapping[messageData.MessageType]);
            encodedMessage.Append(((char)(terminalAddressMask / 256)));
            encodedMessage.Append(((char)(terminalAddressMask % 256)));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo CloseListData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo CloseListData em string</returns>
        private string EncodeMessageData(CloseListData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            int terminalAddressMask = 1 << (address - 1);

            // Same layout as OpenListData: the message type code, then the two-character terminal
            // mask.
            encodedMessage.Append(this._encodeMessageTypeMapping[messageData.MessageType]);
            encodedMessage.Append(((char)(terminalAddressMask / 256)));
            encodedMessage.Append(((char)(terminalAddressMask % 256)));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SendTerminalFirmwareData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SendTerminalFirmwareData em string</returns>
        private string EncodeMessageData(SendTerminalFirmwareData messageData, int address)
        {
            StringBuilder encodedData = new StringBuilder();

            // Total packet count and packet number, each as high and low characters (300 packets
            // give (char)1 and (char)44), then the raw content. Unlike the
            // SendFirmwareOrBootloaderData overload, no terminal mask is written.
            encodedData.Append(((char)(((SendFirmwareOrBootloaderData)messageData).TotalPackets / 256)));
            encodedData.Append(((char)(((SendFirmwareOrBootloaderData)messageData).TotalPackets % 256)));
            encodedData.Append(((char)(((SendFirmwareOrBootloaderData)messageData).NumPacket / 256)));
            encodedData.Append(((char)(((SendFirmwareOrBootloaderData)messageData).NumPacket % 256)));
            // Content is appended as raw characters with no conversion.
            encodedData.Append(((SendFirmwareOrBootloaderData)messageData).Content);

            return encodedData.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SendFirmwareOrBootloaderData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SendFirmwareOrBootloaderData em string</returns>
        private string EncodeMessageData(SendFirmwareOrBootloaderData messageData, int address)
        {
            StringBuilder encodedData = new StringBuilder();

            // Only bootloader data frames start with the terminal mask; other firmware or
            // bootloader frames start directly with the packet counters.
            if (messageData is SendBootloaderDataToTerminal)
            {
                int terminalAddressMask = 1 << (address - 1);

                encodedData.Append((char)(terminalAddressMask / 256));
                encodedData.Append((char)(terminalAddressMask % 256));
            }

            // Counters split like the frame length: packet 513 gives (char)2 and (char)1.
            encodedData.Append((char)(messageData.TotalPackets / 256));
            encodedData.Append((char)(messageData.TotalPackets % 256));
            encodedData.Append((char)(messageData.NumPacket / 256));
            encodedData.Append((char)(messageData.NumPacket % 256));
            encodedData.Append(messageData.Content);

            return encodedData.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SendFingerprintData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SendFingerprintData em string</returns>
        private string EncodeMessageData(SendFingerprintData messageData, int address)
        {
            var encodedData = new StringBuilder();

            // Address 0 keeps the mask at zero, sent as (char)0, (char)0; any other address sets
            // its own bit.
            var terminalAddressMask = 0;

            if (address > 0)
            {
                terminalAddressMask = 1 << (address - 1);
            }

            encodedData.Append((char)(terminalAddressMask / 256));
            encodedData.Append((char)(terminalAddressMask % 256));
            // Code padded to 20 digits and converted to BCD, right after the two mask characters.
            encodedData.Append(Util.ConvertStringToBCD(messageData.Code.ToString().PadLeft(20, '0')));
            // Template digits converted as given, without padding, so its length sets the rest of
            // the frame length.
            encodedData.Append(Util.ConvertStringToBCD(messageData.Template));

            return encodedData.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetMACAddressData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetMACAddressData em string</returns>
        private string EncodeMessageData(SetMACAddressData messageData, int address)
        {
            // Colons are stripped first, so a colon-separated MAC reaches the converter as bare
            // hex digits.
            return Util.ConvertMACAddressToHexa(messageData.MACAddress.Replace(":", string.Empty));
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetIpGatewaySubnetMaskData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetIpGatewaySubnetMaskData em string</returns>
        private string EncodeMessageData(SetIpGatewaySubnetMaskData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Each dotted address is split into four parts that are converted one by one: IP
            // first, then gateway, then subnet mask, twelve parts in all. A value with fewer than
            // four parts throws IndexOutOfRangeException.
            string[] octectIp = messageData.Ip.Split('.');

            encodedMessage.Append(Util.ConvertIpOctectToString(octectIp[0]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectIp[1]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectIp[2]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectIp[3]));

            string[] octectGateway = messageData.Gateway.Split('.');

            encodedMessage.Append(Util.ConvertIpOctectToString(octectGateway[0]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectGateway[1]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectGateway[2]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectGateway[3]));

            string[] octectSubnetMask = messageData.SubnetMask.Split('.');

            encodedMessage.Append(Util.ConvertIpOctectToString(octectSubnetMask[0]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectSubnetMask[1]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectSubnetMask[2]));
            encodedMessage.Append(Util.ConvertIpOctectToString(octectSubnetMask[3]));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetGeneralConfigData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetGeneralConfigData em string</returns>
        private string EncodeMessageData(SetGeneralConfigData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Address 0 gives an empty mask; otherwise the target's bit is set.
            int terminalAddressMask = 0;

            if (address > 0)
            {
                terminalAddressMask = 1 << (address - 1);
            }

            encodedMessage.Append((char)(terminalAddressMask / 256));
            encodedMessage.Append((char)(terminalAddressMask % 256));
            // The configuration records follow in this fixed order. Each is written as plain digit
            // characters: two-digit group, two-digit item, two-digit count of value pairs, then
            // the value. For example, "20000101" is group 20, item 00, one pair, value 01. Blocks
            // with nothing to send add no characters.
            encodedMessage.Append(this.SetDSTParameters(messageData));
            encodedMessage.Append(this.SetFormatReadingParameters(messageData));
            encodedMessage.Append(this.SetSmartCardParameters(messageData));
            encodedMessage.Append(this.SetCardFormatParameters(messageData));
            encodedMessage.Append(this.SetEncryptionParameters(messageData));
            encodedMessage.Append(this.SetCustomization2Of5Parameters(messageData));
            encodedMessage.Append(this.SetBiometricsParameters(messageData));
            encodedMessage.Append(this.SetKeyboardParameters(messageData));
            encodedMessage.Append(this.SetReadingModeParameters(messageData));
            encodedMessage.Append(this.SetActuationParameters(messageData));
            encodedMessage.Append(this.SetAccessSensorParameters(messageData));
            encodedMessage.Append(this.SetAccessNotCompletedParameters(messageData));
            encodedMessage.Append(this.SetActuationRequestParameters(messageData));
            encodedMessage.Append(this.SetBurlaParameters(messageData));
            encodedMessage.Append(this.SetConfigureDirectionParameters(messageData));
            encodedMessage.Append(this.SetSafeParameters(messageData));
            encodedMessage.Append(this.SetListParameters(messageData));
            encodedMessage.Append(this.SetCommunicationParameters(messageData));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco DST para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetDSTParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // DST is sent only when both dates are set; with either one missing this block is
            // empty.
            if (messageData.DstDateBegin != null && messageData.DstDateEnd != null)
            {
                // Group 10, item 00, count 08: eight pairs, matching the two eight-digit dates
                // written next (16 digits).
                encodedMessage.Append(DST_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append("08");
                // yyyyMMdd order, the same order the ExtendedStatusResponseData decoder reads
                // back.
                encodedMessage.Append(messageData.DstDateBegin.Value.ToString("yyyyMMdd"));
                encodedMessage.Append(messageData.DstDateEnd.Value.ToString("yyyyMMdd"));
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco FormatReading para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetFormatReadingParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // First read-format record: group 20, item 00, count 01, then "01" if Wiegand35 is
            // present and true in the dictionary, else "00". The records below repeat this pattern
            // with other items.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            // A format missing from the dictionary is treated like one set to false.
            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand35) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand35])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Item 20 of group 20 carries the biometric flag.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Biometric) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Biometric])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Item 30 carries the Wiegand26 flag.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(RULE_IN_THE_LIST_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand26) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand26])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Items 40, 50 and 60 carry the F34ShortRange, Prox32 and F32Long flags in turn.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("40");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.F34ShortRange) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.F34ShortRange])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("50");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Prox32) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Prox32])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("60");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.F32Long) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.F32Long])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Smart proximity goes in group 24, item 90, rather than in group 20.
            encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("90");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.SmartProximity) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.SmartProximity])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Item 80 carries the Wiegand34 flag.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("80");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand34) &&
                messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand34])
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            // Item 90 of group 20 holds the Wiegand37 pattern: no pattern "00", Pattern1 "01",
            // Pattern2 "02".
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("90");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.Wiegand37PatternType == null)
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }
            else if (messageData.Wiegand37PatternType == PatternWiegand37TypeEnum.Pattern1)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else if (messageData.Wiegand37PatternType == PatternWiegand37TypeEnum.Pattern2)
            {
                encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
            }

            // Item 62 carries the parity-reading flag, "01" when enabled.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("62");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.HasWiegandParityReading)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco SmartCard para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetSmartCardParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append("70");
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            // With no registration number the value is "00" and no extended smart card records
            // follow.
            if (messageData.FormatReadingRegistrationNumber == null)
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }
            else
            {
                // The helper supplies the value digits for the chosen registration number type.
                encodedMessage.Append(CM3FormatReadingRegistrationNumberTypeHelper.GetSpecificType(messageData.FormatReadingRegistrationNumber.Value));

                if (messageData.FormatReadingRegistrationNumber == FormatReadingRegistrationNumberType.SmartCard ||
                    messageData.FormatReadingRegistrationNumber == FormatReadingRegistrationNumberType.SmartCardWithFlag)
                {
                    // Called before any smart card field is read below, so those fields are read
                    // only after it has run on the same object.
                    messageData.PopulateSmartCardParameters();

                    // Five records in group 24, items 70 to 74: sector, block number and offset as
                    // two digits each, then the key, then the maximum digit count. Every one
                    // except the key declares one pair.
                    encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                    encodedMessage.Append("70");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SmartCardSector.ToString().PadLeft(2, '0'));
                    encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                    encodedMessage.Append("71");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SmartCardBlockNumber.ToString().PadLeft(2, '0'));
                    encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                    encodedMessage.Append("72");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SmartCardOffset.ToString().PadLeft(2, '0'));
                    encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                    encodedMessage.Append("73");
                    // The key record declares six pairs (count "06") and is followed by the key as
                    // returned by ConvertStringToHexaByte.
                    encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                    encodedMessage.Append(Util.ConvertStringToHexaByte(messageData.SmartCardEncryptedKey));
                    encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                    encodedMessage.Append("74");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SmartCardMaxDigitCount.ToString().PadLeft(2, '0'));
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco CardFormat para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetCardFormatParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Card-format records, one per enabled format: group 20 (24 for smart proximity), an
            // item ending in 1, count "20", then the format text fitted to 20 characters with 'O'
            // padding on the left. For each of these eight formats, an enabled flag requires an
            // entry in CardFormatDictionary, or the indexer throws KeyNotFoundException.
            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand35) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand35])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                // Width 20 with left padding: a shorter format text is preceded by 'O' characters.
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Wiegand35], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Biometric) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Biometric])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(BIOMETRICS_PARAMETER_NUMBER);
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Biometric], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand26) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand26])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(RULE_NOT_IN_THE_LIST_PARAMETER_NUMBER);
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Wiegand26], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.F34ShortRange) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.F34ShortRange])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("41");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.F34ShortRange], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Prox32) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Prox32])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("51");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Prox32], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.F32Long) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.F32Long])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("61");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.F32Long], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.SmartProximity) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.SmartProximity])
            {
                encodedMessage.Append(EXT_DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("91");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.SmartProximity], 20, 'O', PadSideType.Left));
            }

            if (messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand34) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand34])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("81");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Wiegand34], 20, 'O', PadSideType.Left));
            }

            // This record is written only when both dictionaries hold the key and the format is
            // enabled in FormatReadingTypeDictionary.
            if (messageData.Wiegand37PatternType != null && messageData.CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand32WithParity) &&
                 messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand32WithParity) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand32WithParity])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("91");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.Wiegand32WithParity], 20, 'O', PadSideType.Left));
            }

            // The smart card format record is written only when a registration number is set,
            // CardFormatDictionary has the key and the format is enabled.
            if (messageData.FormatReadingRegistrationNumber != null && messageData.CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.SmartCard) &&
                 messageData.FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.SmartCard) &&
                 messageData.FormatReadingTypeDictionary[FormatReadingTypeEnum.SmartCard])
            {
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append("71");
                encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
                encodedMessage.Append(StringUtil.FormattingMessageToDisplay(messageData.CardFormatDictionary[FormatReadingTypeEnum.SmartCard], 20, 'O', PadSideType.Left));
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Encryption para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetEncryptionParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Encryption record: group 20, item 02. The count and value that follow depend on the
            // mode.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);

            // The hidden modes send a one-pair record, 04 or 03. The standard modes send 15 pairs:
            // a two-digit mode plus 10 + 14 + 2 + 2 digits of vectors and verifiers, 30 digits in
            // all. Any other value writes only the group and item codes.
            if (messageData.EncryptionType == EncryptionTypeEnum.Hidden1 || messageData.EncryptionType == EncryptionTypeEnum.Hidden2)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                if (messageData.EncryptionType == EncryptionTypeEnum.Hidden1)
                {
                    encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                }
                else if (messageData.EncryptionType == EncryptionTypeEnum.Hidden2)
                {
                    encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                }
            }
            else if (messageData.EncryptionType == EncryptionTypeEnum.Standard1 || messageData.EncryptionType == EncryptionTypeEnum.Standard2)
            {
                encodedMessage.Append("15");

                if (messageData.EncryptionType == EncryptionTypeEnum.Standard1)
                {
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                }
                else if (messageData.EncryptionType == EncryptionTypeEnum.Standard2)
                {
                    encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
                }

                // PadLeft only widens, so the 30 digits declared by the count hold only while each
                // value fits its width.
                encodedMessage.Append(messageData.Vector1.PadLeft(10, '0'));
                encodedMessage.Append(messageData.Vector2.PadLeft(14, '0'));
                encodedMessage.Append(messageData.Verifier1.PadLeft(2, '0'));
                encodedMessage.Append(messageData.Verifier2.PadLeft(2, '0'));
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Customization2Of5 para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetCustomization2Of5Parameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Record 20/04 with count 04: four pairs, i.e. the mode (2 digits), the max digit
            // count (2) and the client code (4), 8 digits in all.
            encodedMessage.Append(DATA_READ_TYPE_PARAMETER_NUMBER);
            encodedMessage.Append(BURLA_PARAMETER_NUMBER);
            encodedMessage.Append(BURLA_PARAMETER_NUMBER);

            // No customization still sends mode "00" followed by the digit count and client code.
            if (messageData.CardCustomization == null)
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }
            else if (messageData.CardCustomization == CardCustomizationType.ReadingInWholeCard)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else if (messageData.CardCustomization == CardCustomizationType.ReadingInDefinedDigits)
            {
                encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
            }

            // Max 12 and client 345 give "12" and "0345".
            encodedMessage.Append(messageData.Customization2Of5MaxDigitCount.ToString().PadLeft(2, '0'));
            encodedMessage.Append(messageData.ClientCode.ToString().PadLeft(4, '0'));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Biometrics para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetBiometricsParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Biometric group 21: item 00 one-to-many flag, item 01 sensor security level, item 02
            // fingerprint attempts, each with one pair, and item 03 reader position only when set.
            encodedMessage.Append(BIOMETRICS_PARAMETER_NUMBER);
            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.HasBiometricOneToMany)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            encodedMessage.Append(BIOMETRICS_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            // Security level as two digits: 3 becomes "03".
            encodedMessage.Append(messageData.SecurityLevelSensor.ToString().PadLeft(2, '0'));
            encodedMessage.Append(BIOMETRICS_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            encodedMessage.Append(messageData.NumAttemptsOfFingerprint.ToString().PadLeft(2, '0'));

            // Without a position, no item 03 record is written.
            if (messageData.PositionReading != null)
            {
                encodedMessage.Append(BIOMETRICS_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(CM3PositionReadingTypeEnumHelper.GetSpecificType(messageData.PositionReading.Value));
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Keyboard para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetKeyboardParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Keyboard record 22/00/01: "01" when access by keyboard is allowed, else "00".
            encodedMessage.Append(KEYBOARD_PARAMETER_NUMBER);
            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.IsAccessiblebyKeyboard)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco ReadingMode para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetReadingModeParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Reading-mode record 23/00/01: "01" when reading with the door open is enabled.
            encodedMessage.Append(READING_MODE_PARAMETER_NUMBER);
            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.IsReadingOpenedDoorEnabled)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Actuation para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetActuationParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Group 00 records are sent only when an exit number is set. Exit1 writes just item 00
            // with value "00". Exit2 writes "01" and then items 04, 05, 09 and 10.
            if (messageData.ActuationExitNumber != null)
            {
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                if (messageData.ActuationExitNumber == ExitNumberType.Exit1)
                {
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                }
                else if (messageData.ActuationExitNumber == ExitNumberType.Exit2)
                {
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                    // Quiescent-signal item 04, written only when set: Open "00", Closed "01".
                    if (messageData.ActuationQuiescentSignal != null)
                    {
                        encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.ActuationQuiescentSignal == QuiescentSignalType.Open)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.ActuationQuiescentSignal == QuiescentSignalType.Closed)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    // Item 05 carries the pulse time in two digits, e.g. 5 as "05".
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    encodedMessage.Append(CONFIGURE_DIRECTION_PARAMETER_NUMBER);
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.ActuationPulseTime.ToString().PadLeft(2, '0'));
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    // Item 09 flags continuous actuation, "01" or "00".
                    encodedMessage.Append("09");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                    if (messageData.IsAllowedContinuousActuation)
                    {
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    }
                    else
                    {
                        encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    }

                    // Item 10 carries IsBlockedAfterRansack, "01" or "00"; the decoder reads the
                    // same item back.
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    encodedMessage.Append(DST_PARAMETER_NUMBER);
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                    if (messageData.IsBlockedAfterRansack)
                    {
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    }
                    else
                    {
                        encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    }
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco AccessSensor para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetAccessSensorParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Access-sensor records in group 01 are sent only when an entry number is set. Item 01
            // carries it through the input-number helper.
            if (messageData.SensorEntryNumber != null)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(CM3InputNumberTypeHelper.GetSpecificType(messageData.SensorEntryNumber.Value));

                // Detail items follow only for Entry1 or Entry2; any other entry number ends the
                // block after item 01.
                if (messageData.SensorEntryNumber == InputNumberType.Entry1 ||
                    messageData.SensorEntryNumber == InputNumberType.Entry2)
                {
                    // Item 02 sensor type, written only when set: NotIlluminate "00", Illuminate
                    // "01".
                    if (messageData.SensorType != null)
                    {
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.SensorType == SensorInputType.NotIlluminate)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.SensorType == SensorInputType.Illuminate)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    // Item 04 quiescent signal, written only when set: Open "00", Closed "01".
                    if (messageData.SensorQuiescentSignal != null)
                    {
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.SensorQuiescentSignal == QuiescentSignalType.Open)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.SensorQuiescentSignal == QuiescentSignalType.Closed)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    // Item 06 carries the timeout and item 07 the intrusion flag; both are always
                    // sent for Entry1 or Entry2.
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SensorTimeout.ToString().PadLeft(2, '0'));
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                    if (messageData.IsSensorSignalingIntrusion)
                    {
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    }
                    else
                    {
                        encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                    }

                    // Item 08 carries the debounce in two digits, e.g. 20 as "20".
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append("08");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.SensorDebounce.ToString().PadLeft(2, '0'));
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco AccessNotCompleted para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetAccessNotCompletedParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Group 02 has the same shape as the access-sensor block, with only quiescent item 04
            // and debounce item 08 as details.
            if (messageData.AccessNotCompletedEntryNumber != null)
            {
                encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(CM3InputNumberTypeHelper.GetSpecificType(messageData.AccessNotCompletedEntryNumber.Value));

                if (messageData.AccessNotCompletedEntryNumber == InputNumberType.Entry1 || messageData.AccessNotCompletedEntryNumber == InputNumberType.Entry2)
                {
                    if (messageData.AccessNotCompletedQuiescentSignal != null)
                    {
                        encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.AccessNotCompletedQuiescentSignal == QuiescentSignalType.Open)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.AccessNotCompletedQuiescentSignal == QuiescentSignalType.Closed)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
                    encodedMessage.Append("08");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.AccessNotCompletedDebounce.ToString().PadLeft(2, '0'));
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco ActuationRequest para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetActuationRequestParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Group 03: item 01 entry number, and for Entry1 or Entry2, item 03 request type,
            // optional item 04 quiescent signal and item 08 debounce.
            if (messageData.ActuationRequestEntryNumber != null)
            {
                encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(CM3InputNumberTypeHelper.GetSpecificType(messageData.ActuationRequestEntryNumber.Value));

                if (messageData.ActuationRequestEntryNumber == InputNumberType.Entry1 || messageData.ActuationRequestEntryNumber == InputNumberType.Entry2)
                {
                    encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                    encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    // ActuationRequestType is read through .Value, so it must be set whenever the
                    // entry is Entry1 or Entry2.
                    encodedMessage.Append(CM3ActuationInputTypeHelper.GetSpecificType(messageData.ActuationRequestType.Value));

                    if (messageData.ActuationRequestQuiescentSignal != null)
                    {
                        encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.ActuationRequestQuiescentSignal == QuiescentSignalType.Open)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.ActuationRequestQuiescentSignal == QuiescentSignalType.Closed)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    encodedMessage.Append(ACTUATION_REQUEST_PARAMETER_NUMBER);
                    encodedMessage.Append("08");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.ActuationRequestDebounce.ToString().PadLeft(2, '0'));
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Burla para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetBurlaParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Group 04 has the same shape as group 02: entry number, optional quiescent signal and
            // debounce.
            if (messageData.BurlaEntryNumber != null)
            {
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(CM3InputNumberTypeHelper.GetSpecificType(messageData.BurlaEntryNumber.Value));

                if (messageData.BurlaEntryNumber == InputNumberType.Entry1 || messageData.BurlaEntryNumber == InputNumberType.Entry2)
                {
                    if (messageData.BurlaQuiescentSignal != null)
                    {
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                        encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                        if (messageData.BurlaQuiescentSignal == QuiescentSignalType.Open)
                        {
                            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                        }
                        else if (messageData.BurlaQuiescentSignal == QuiescentSignalType.Closed)
                        {
                            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                        }
                    }

                    encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                    encodedMessage.Append("08");
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                    encodedMessage.Append(messageData.BurlaDebounce.ToString().PadLeft(2, '0'));
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco ConfigureDirection para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetConfigureDirectionParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Direction record 05/00/01: Entry writes "01" and Exit writes "02" as the value.
            encodedMessage.Append(CONFIGURE_DIRECTION_PARAMETER_NUMBER);
            encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            if (messageData.AccessDirection == AccessDirectionType.Entry)
            {
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            }
            else if (messageData.AccessDirection == AccessDirectionType.Exit)
            {
                encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Safe para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetSafeParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Safe groups 06 and 07 are always written as seven fixed records, each with count 01.
            // With no exit or Exit1 the values are 06/00 00, 06/04 00, 06/05 00, 07/01 00, 07/04
            // 00, 07/06 00 and 07/08 00.
            if (messageData.SafeActuationExitNumber == null || messageData.SafeActuationExitNumber == ExitNumberType.Exit1)
            {
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(CONFIGURE_DIRECTION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append("08");
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
            }
            else if (messageData.SafeActuationExitNumber == ExitNumberType.Exit2)
            {
                // Exit2 writes the same seven items with values 01, 00, 01, 01, 00, 07 and 10.
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(CONFIGURE_DIRECTION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(SAFE_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append("08");
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                encodedMessage.Append(DST_PARAMETER_NUMBER);
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco List para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetListParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // In-list rule records, written only when a batch mode is set. Item 30/00 is "01" for
            // EnabledBatchSend and "00" for the four other modes.
            if (messageData.BatchModeInList != null)
            {
                encodedMessage.Append(RULE_IN_THE_LIST_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                if (messageData.BatchModeInList == BatchModeInListType.EnabledBatchSend)
                {
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                }
                else if (messageData.BatchModeInList == BatchModeInListType.DisabledBatchSend || messageData.BatchModeInList == BatchModeInListType.EnabledUnoptimizedBatchSend ||
                    messageData.BatchModeInList == BatchModeInListType.EnabledOptimizedBatchSend || messageData.BatchModeInList == BatchModeInListType.EnabledPartialOptimizedBatchSend)
                {
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                }

                // Item 30/04 is "00" for EnabledBatchSend and the helper's value for the other
                // four modes.
                encodedMessage.Append(RULE_IN_THE_LIST_PARAMETER_NUMBER);
                encodedMessage.Append(BURLA_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                if (messageData.BatchModeInList == BatchModeInListType.EnabledBatchSend)
                {
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                }
                else if (messageData.BatchModeInList == BatchModeInListType.DisabledBatchSend || messageData.BatchModeInList == BatchModeInListType.EnabledUnoptimizedBatchSend ||
                    messageData.BatchModeInList == BatchModeInListType.EnabledOptimizedBatchSend || messageData.BatchModeInList == BatchModeInListType.EnabledPartialOptimizedBatchSend)
                {
                    encodedMessage.Append(CM3BatchModeInListTypeHelper.GetSpecificType(messageData.BatchModeInList.Value));
                }
            }

            // Not-in-list record 31/00/01 when a mode is set: enabled "01", disabled "00".
            if (messageData.BatchModeNotInList != null)
            {
                encodedMessage.Append(RULE_NOT_IN_THE_LIST_PARAMETER_NUMBER);
                encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

                if (messageData.BatchModeNotInList == BatchModeNotInListType.EnabledWithoutBatchSend)
                {
                    encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
                }
                else if (messageData.BatchModeNotInList == BatchModeNotInListType.DisabledWithoutBatchSend)
                {
                    encodedMessage.Append(ACTUATION_PARAMETER_NUMBER);
                }
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Gera uma string com os dados do bloco Communication para montar a mensagem SetGeneralConfigData
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        private string SetCommunicationParameters(SetGeneralConfigData messageData)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Fixed record: group 11, item 02, one pair, value "01".
            encodedMessage.Append(COMMUNICATION_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);
            encodedMessage.Append(ACCESS_SENSOR_PARAMETER_NUMBER);

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetMapOfTerminalsData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetMapOfTerminalsData em string</returns>
        private string EncodeMessageData(SetMapOfTerminalsData messageData, int address)
        {
            // Sums the bit of every configured address except 0: addresses 1, 2 and 5 give 1 + 2 +
            // 16 = 19, sent as (char)0 and (char)19. The target address parameter is not used.
            int mapOfTerminalsAddressMask = 0;

            foreach (int terminalAddress in this._addresses)
            {
                if (terminalAddress != 0)
                {
                    // Bits are added rather than combined with OR, so an address listed twice adds
                    // its bit twice: [1, 1] gives 2, the bit of address 2.
                    mapOfTerminalsAddressMask += 1 << (terminalAddress - 1);
                }
            }

            StringBuilder encodedMessage = new StringBuilder();

            encodedMessage.Append((char)(mapOfTerminalsAddressMask / 256));
            encodedMessage.Append((char)(mapOfTerminalsAddressMask % 256));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo MemoryFormatData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo MemoryFormatData em string</returns>
        private string EncodeMessageData(MemoryFormatData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Bit flags built by addition: password 1, working time 2, message 4, version 8,
            // access counters 16, visitor 32. Password plus message gives 5.
            int existFormatAddress = 0;

            if (messageData.ExistsPassword)
            {
                existFormatAddress++;
            }

            if (messageData.ExistsWorkingTime)
            {
                existFormatAddress += 2;
            }

            if (messageData.ExistsMessage)
            {
                existFormatAddress += 4;
            }

            if (messageData.ExistsVersion)
            {
                existFormatAddress += 8;
            }

            if (messageData.ExistsAccessCounters)
            {
                existFormatAddress += 16;
            }

            if (messageData.ExistsVisitor)
            {
                existFormatAddress += 32;
            }

            // Max digit count in two BCD digits, the flags as two characters, then the card
            // quantity in six digits: 5000 becomes "005000".
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.MaxDigitCount.ToString().PadLeft(2, '0')));
            encodedMessage.Append((char)(existFormatAddress / 256));
            encodedMessage.Append((char)(existFormatAddress % 256));
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.QuantityOfCards.ToString().PadLeft(6, '0')));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo AllowAnAccessData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo AllowAnAccessData em string</returns>
        private string EncodeMessageData(AllowAnAccessData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // Terminal address as two digits, then the code padded to 20 digits, both in BCD.
            var addressBCD = address.ToString().PadLeft(2, '0');

            encodedMessage.Append(Util.ConvertStringToBCD(addressBCD));
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.Code.ToString().PadLeft(20, '0')));


            // Direction value: Entry "01", Exit "02"; OpenDoor and any other direction send "03".
            switch (messageData.AccessDirectionType)
            {
                case AccessDirectionType.Entry:
                    encodedMessage.Append(Util.ConvertStringToBCD(ACCESS_SENSOR_PARAMETER_NUMBER));
                    break;
                case AccessDirectionType.Exit:
                    encodedMessage.Append(Util.ConvertStringToBCD(ACCESS_NOT_COMPLETED_PARAMETER_NUMBER));
                    break;
                case AccessDirectionType.OpenDoor:
                    encodedMessage.Append(Util.ConvertStringToBCD(ACTUATION_REQUEST_PARAMETER_NUMBER));
                    break;
                default:
                    encodedMessage.Append(Util.ConvertStringToBCD(ACTUATION_REQUEST_PARAMETER_NUMBER));
                    break;
            }

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ActivateOrDeactivateEquipmentData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ActivateOrDeactivateEquipmentData em string</returns>
        private string EncodeMessageData(ActivateOrDeactivateEquipmentData messageData, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            int terminalAddressMask = 0;

            // Address 0 keeps an empty mask; otherwise the target's bit is set.
            if (address > 0)
            {
                terminalAddressMask = 1 << (address - 1);
            }

            encodedMessage.Append(((char)(terminalAddressMask / 256)));
            encodedMessage.Append(((char)(terminalAddressMask % 256)));
            // Activated and controlled-access flags, each "01" when true and "00" when false, in
            // BCD.
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.Activated ? ACCESS_SENSOR_PARAMETER_NUMBER : ACTUATION_PARAMETER_NUMBER));
            encodedMessage.Append(Util.ConvertStringToBCD(messageData.ControlledAccess ? ACCESS_SENSOR_PARAMETER_NUMBER : ACTUATION_PARAMETER_NUMBER));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearAllProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearAllProgrammingData em string</returns>
        private string EncodeMessageData(ClearAllProgrammingData messageData, int address)
        {
            // List code "00". Fingerprint clearing also sends "00" when it is asked to clear
            // credentials too.
            return this.EncodeClearMessageData(ACTUATION_PARAMETER_NUMBER, address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearCommandsProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearCommandsProgrammingData em string</returns>
        private string EncodeMessageData(ClearCommandsProgrammingData messageData, int address)
        {
            // Commands are cleared with list code "13".
            return this.EncodeClearMessageData("13", address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearCredentialProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearCredentialProgrammingData em string</returns>
        private string EncodeMessageData(ClearCredentialProgrammingData messageData, int address)
        {
            return this.EncodeClearMessageData(ACCESS_SENSOR_PARAMETER_NUMBER, address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearFingerprintsProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearFingerprintsProgrammingData em string</returns>
        private string EncodeMessageData(ClearFingerprintsProgrammingData messageData, int address)
        {
            // Fingerprints alone use list code "12". With ClearCredentials set, the clear-all code
            // "00" is sent instead.
            if (!messageData.ClearCredentials)
            {
                return this.EncodeClearMessageData("12", address);
            }
            else
            {
                return this.EncodeClearMessageData(ACTUATION_PARAMETER_NUMBER, address);
            }
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearFunctionsProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearFunctionsProgrammingData em string</returns>
        private string EncodeMessageData(ClearFunctionsProgrammingData messageData, int address)
        {
            return this.EncodeClearMessageData(COMMUNICATION_PARAMETER_NUMBER, address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearSupervisorProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearSupervisorProgrammingData em string</returns>
        private string EncodeMessageData(ClearSupervisorProgrammingData messageData, int address)
        {
            // Supervisors use list code "08", system messages "10" and user messages "09".
            return this.EncodeClearMessageData("08", address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearSystemMessagesProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearSystemMessagesProgrammingData em string</returns>
        private string EncodeMessageData(ClearSystemMessagesProgrammingData messageData, int address)
        {
            return this.EncodeClearMessageData(DST_PARAMETER_NUMBER, address);
        }

        /// <summary>
        /// Codifica uma mensagem do tipo ClearUserMessagesProgrammingData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo ClearUserMessagesProgrammingData em string</returns>
        private string EncodeMessageData(ClearUserMessagesProgrammingData messageData, int address)
        {
            return this.EncodeClearMessageData("09", address);
        }

        /// <summary>
        /// Shared body of every clear overload: the two-character terminal mask, then the two-digit
        /// list code in BCD. Address 2 with list "09" gives (char)0, (char)2 and the BCD of "09".
        /// </summary>
        private string EncodeClearMessageData(string listCode, int address)
        {
            StringBuilder encodedMessage = new StringBuilder();

            var terminalAddressMask = 0;

            // Same one-bit-per-address mask as the other overloads; the mask starts from 0 and
            // only the target's bit is added.
            terminalAddressMask += 1 << (address - 1);

            encodedMessage.Append((char)(terminalAddressMask / 256));
            encodedMessage.Append((char)(terminalAddressMask % 256));
            encodedMessage.Append(Util.ConvertStringToBCD(listCode));

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica uma mensagem do tipo SetTerminalAddressData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo SetTerminalAddressData em string</returns>
        private string EncodeMessageData(SetTerminalAddressData messageData, int address)
        {
            // Encodes the new address from the data, not the routing address: 12 becomes "12" in
            // BCD.
            return Util.ConvertStringToBCD(messageData.Address.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Codifica uma mensagem do tipo AddSupervisorData em string
        /// </summary>
        /// <param name="messageData">Dados da mensagem</param>
        /// <param name="address">Endereço do hardware de destino</param>
        /// <returns>Representação dos dados da mensagem do tipo AddSupervisorData em string</returns>
        private string EncodeMessageData(AddSupervisorData messageData, int address)
        {
            // Code padded to 20 digits and password to 6, then a permission value: both
            // permissions "06", date and time only "02", technical menu only "04", none adds
            // nothing. "06" is the sum of the other two.
            string encodedDataString = (messageData.Code.PadLeft(20, '0')) + messageData.Password.PadLeft(6, '0');

            if (messageData.HasChangeDateAndTimePermission && messageData.HasTechnicalMenuPermission)
            {
                encodedDataString += SAFE_ACTUATION_PARAMETER_NUMBER;
            }
            else if (messageData.HasChangeDateAndTimePermission)
            {
                encodedDataString += ACCESS_NOT_COMPLETED_PARAMETER_NUMBER;
            }
            else if (messageData.HasTechnicalMenuPermission)
            {
                encodedDataString += BURLA_PARAMETER_NUMBER;
            }

            // The whole string, 26 or 28 digits, goes through one BCD conversion.
            string encodedData = Util.ConvertStringToBCD(encodedDataString);

            return encodedData;
        }

        /// <summary>
        /// Codifica a mensagem de envio de lista em string
        /// </summary>
        /// <param name="context">Contexto do envio da lista</param>
        /// <returns>Representação da mensagem em string</returns>
        public string EncodeMessage(ListContext context)
        {
            StringBuilder encodedMessage = new StringBuilder();

            // A new number is always taken, with no IsSoftwareControl check, and stored in the
            // context for the caller.
            context.MessageNumber = this.GetNextMessageNumber();

            // Indexed directly, so a message type missing from the encode table throws
            // KeyNotFoundException here.
            char messageType = this._encodeMessageTypeMapping[context.MessageType];
            // After this point the frame layout matches EncodeMessage(BaseMessage): type, number,
            // two-character length, data, checksum, STOP, with START inserted last.
            string messageData = this.EncodeMessageData(context);

            encodedMessage.Append(messageType);
            encodedMessage.Append(context.MessageNumber);
            encodedMessage.Append((char)(messageData.Length / 256));
            encodedMessage.Append((char)(messageData.Length % 256));
            encodedMessage.Append(messageData);
            encodedMessage.Append(Util.CalculateChecksum(encodedMessage.ToString()));
            encodedMessage.Append(MESSAGE_STOP);

            encodedMessage.Insert(0, MESSAGE_START);

            return encodedMessage.ToString();
        }

        /// <summary>
        /// Codifica os dados da credencial atual do contexto de envio de lista em string
        /// </summary>
        /// <param name="context">Contexto do envio da lista</param>
        /// <returns>Representação dos dados da mensagem em string</returns>
        private string EncodeMessageData(ListContext context)
        {
            // Encodes one credential per frame, the one at context.Index. The digit count is
            // rounded up to even as in the single-credential overloads.
            int digitCountPar = context.DigitCount % 2 == 0 ? context.DigitCount : context.DigitCount + 1;
            bool isAddOperation;
            int flags;
            string operation;

            // GenericAdd sends flags 1, operation "00" and the password. Any other type, such as
            // GenericRemove, sends flags 0, operation "01" and no password.
            if (context.MessageType == MessageType.GenericAdd)
            {
                isAddOperation = true;
                flags = 0x01;
                operation = ACTUATION_PARAMETER_NUMBER;
            }
            else
            {
                isAddOperation = false;
                flags = 0;
                operation = ACCESS_SENSOR_PARAMETER_NUMBER;
            }

            StringBuilder encodedMessage = new StringBuilder();

            // Header digits are block number, operation and digit count, two each. Block 7, add
            // and 7 digits give "07" + "00" + "08" = "070008".
            encodedMessage.Append(Util.ConvertStringToBCD(context.BlockNumber.ToString().PadLeft(2, '0') + operation + digitCountPar.ToString().PadLeft(2, '0')));
            encodedMessage.Append((char)(flags / 256));
            encodedMessage.Append((char)(flags % 256));

            // Mask for context.Address, with bit address-1 set as elsewhere.
            int terminalAddressMask = 1 << (context.Address - 1);

            StringBuilder messageParameters = new StringBuilder();

            // Both context counters are reset to 0 on every frame built here.
            context.Offset = 0;
            context.CredentialBlockQuantity = 0;

            messageParameters.Append((char)(terminalAddressMask / 256));
            messageParameters.Append((char)(terminalAddressMask % 256));
            // Code padded to the even digit count; Credentials must hold an item at Index, or the
            // indexer throws.
            messageParameters.Append(Util.ConvertStringToBCD(context.Credentials[context.Index].Code.PadLeft(digitCountPar, '0')));

            // Only add frames carry the six-digit password, so remove frames are three BCD digits
            // shorter for the same code.
            if (isAddOperation)
            {
                messageParameters.Append(Util.ConvertStringToBCD(context.Credentials[context.Index].Password.PadLeft(6, '0')));
            }

            encodedMessage.Append(messageParameters.ToString());

            return encodedMessage.ToString();
        }

        #endregion

        #region Decodificação

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string
        /// </summary>
        /// <param name="data">Dado da mensagem em string</param>
        /// <returns>Mensagem</returns>
        public BaseMessage DecodeMessage(string data)
        {
            // Incoming text is appended first, so a frame split over several calls is joined here.
            this._buffer.Append(data);

            // With no STOP anywhere, no frame can be complete, so the buffer is kept untouched and
            // null is returned. A STOP inside data can pass this test while the frame is still
            // incomplete; the scan below then keeps the buffer for the next call.
            if (this._buffer.ToString().IndexOf(MESSAGE_STOP) == -1)
            {
                return null;
            }

            // Mensagem decodificada a ser processada
            BaseMessage message = null;

            // Parte da mensagem decodificada que representa os dados
            dynamic messageData = null;

            // Posição que está sendo comparada em cada etapa da decodificação
            int messageDecodingOrder = 0;

            // Checksum calculado ao longo da decodificação total
            int checksum = 0;

            // Código que representa o tipo da mensagem enviada pelo terminal/leitora
            char messageTypeCode = char.MaxValue;

            // Número da mensagem enviada pelo terminal/leitora
            char messageNumber = char.MaxValue;

            // Tamanho total dos dados da mensagem enviada pelo terminal/leitora
            int messageTotalSize = 0;

            // Dados da mensagem enviada pelo terminal/leitora
            StringBuilder decodedData = new StringBuilder();

            // Indica que a mensagem atual foi descartada e o buffer deve ser limpo
            bool discardedMessage = false;
            // Index just past the STOP of the accepted frame, used to trim the buffer.
            int consumed = 0;

            // Varredura do buffer. The first frame accepted ends the scan.
            for (int i = 0; i < this._buffer.Length && message == null; i++)
            {
                // State machine over the buffer: 0 waits for START, 1 type, 2 number, 3 and 4
                // length, 5 data, 6 checksum, 7 expects STOP. States 1 to 5 take any character, so
                // data may contain the START or STOP characters without ending the frame.
                switch (messageDecodingOrder)
                {
                    case 0:
                        // Caracter inicial da mensagem
                        if (this._buffer[i] != MESSAGE_START)
                        {
                            continue;
                        }

                        // Per-frame values are reset each time a START is found in state 0. A
                        // START met in states 1 to 5 is taken as frame content instead.
                        checksum = 0;

                        messageTypeCode = char.MaxValue;
                        messageNumber = char.MaxValue;

                        messageTotalSize = 0;
                        decodedData.Clear();

                        messageDecodingOrder++;

                        continue;

                    case 1:
                        // Tipo da mensagem
                        messageTypeCode = this._buffer[i];
                        // The checksum is a running XOR of every character after START up to the
                        // end of the data.
                        checksum ^= this._buffer[i];

                        messageDecodingOrder++;

                        continue;

                    case 2:
                        // Número da mensagem
                        messageNumber = this._buffer[i];
                        checksum ^= this._buffer[i];

                        messageDecodingOrder++;

                        continue;

                    // The high length character is multiplied by 256 and the next one is added:
                    // (char)1 then (char)44 gives 256 + 44 = 300.
                    case 3:
                        // Primeiro byte: tamanho total dos dados da mensagem
                        messageTotalSize = this._buffer[i] * 256;

                        checksum ^= this._buffer[i];

                        messageDecodingOrder++;

                        continue;

                    case 4:
                        // Segundo byte: tamanho total dos dados da mensagem
                        messageTotalSize += this._buffer[i];
                        checksum ^= this._buffer[i];

                        // An empty data field goes straight to the checksum state.
                        if (messageTotalSize == 0)
                        {
                            messageDecodingOrder = 6;
                        }
                        else
                        {
                            messageDecodingOrder++;
                        }

                        continue;

                    case 5:
                        // Dados da mensagem
                        decodedData.Append(this._buffer[i]);

                        checksum ^= this._buffer[i];

                        // Leaves state 5 once exactly the declared number of data characters has
                        // been read.
                        if (decodedData.Length == messageTotalSize)
                        {
                            messageDecodingOrder++;
                        }

                        continue;

                    // Compares the character with the XOR of type, number, length and data.
                    case 6:
                        // Checksum da mensagem
                        if (this._buffer[i] == checksum)
                        {
                            messageDecodingOrder++;
                        }
                        else
                        {
                            // On mismatch, scanning restarts at state 0 from the next character,
                            // looking for a new START.
                            messageDecodingOrder = 0;
                            continue;
                        }

                        continue;

                    // State 7 breaks out of the switch so the character is tested for STOP below.
                    // Any other character ends in the reset to state 0 at the bottom of the loop
                    // body.
                    case 7:
                        break;

                    default:
                        continue;
                }

                // Caracter final da mensagem
                if (this._buffer[i] == MESSAGE_STOP)
                {
                    // Reached only when the frame is complete, its checksum matched and this
                    // character is STOP.
                    BaseMessage decodedMessage = null;

                    try
                    {
                        // An unknown type code makes the dictionary indexer throw. The catch logs
                        // to the console and scanning resumes at state 0.
                        decodedMessage = MessageFactory.Create(this._decodeMessageTypeMapping[messageTypeCode]);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", ex.Message);
                        messageDecodingOrder = 0;
                        continue;
                    }

                    // The number taken from the frame is kept on the message.
                    decodedMessage.Number = messageNumber;

                    // Kept as dynamic so the DecodeMessageData call below is resolved by the
                    // runtime class of Data.
                    messageData = decodedMessage.Data;

                    try
                    {
                        // Parse failures inside a data overload are caught here and the frame is
                        // skipped. Examples are Substring past the end, Convert.ToInt32 on
                        // non-digits or a duplicate dictionary key.
                        this.DecodeMessageData(messageData, decodedData.ToString(), messageTypeCode);

                        // The address comes from the decoded data for types that carry a terminal
                        // number and is 0 for the rest.
                        decodedMessage.Address = this.GetTerminalNumber(messageData, decodedMessage.Type);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Erro ao decodificar dados da mensagem do buffer: {0}", ex.Message);
                        messageDecodingOrder = 0;
                        continue;
                    }

                    // Only frames from configured addresses are accepted. Others, including
                    // address 0 unless 0 is configured, are dropped and scanning continues.
                    if (this._addresses.Contains(decodedMessage.Address))
                    {
                        message = decodedMessage;
                        discardedMessage = true;
                        // Setting message stops the for loop, so later frames stay in the buffer
                        // for the next call.
                        consumed = i + 1;
                    }
                }

                // Reached after any frame reaches state 7: whether it was rejected or the
                // character was not STOP, scanning restarts at state 0.
                messageDecodingOrder = 0;
            }

            // Once a frame has been accepted, the buffer is trimmed up to its end and what follows
            // waits for the next call. Otherwise it is emptied when the last frame seen is
            // complete but was rejected. When the data field is still short of its declared
            // length, the buffer is kept so the rest can be appended on the next call.
            if (discardedMessage)
            {
                this._buffer.Remove(0, consumed);
            }
            else if (decodedData.Length == messageTotalSize)
            {
                // With no START ever seen, both values stay 0, so a buffer holding only stray
                // characters and a STOP is cleared as well.
                this._buffer.Clear();
            }

            // Null when no frame was accepted in this call.
            return message;
        }

        /// <summary>
        /// Terminal number from inquiry, end-of-access and status-and-time data; SoftwareValidation
        /// and every other type give 0. The casts require Data to be the class that matches the
        /// type.
        /// </summary>
        private int GetTerminalNumber(IMessageData messageData, MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.InquireAccess:
                    return ((InquireAccessData)messageData).TerminalNumber;
                case MessageType.EndAccess:
                    return ((EndAccessData)messageData).TerminalNumber;
                case MessageType.SoftwareValidation:
                    return 0;
                case MessageType.StatusAndTimeResponse:
                    return ((StatusResponseData)messageData).TerminalNumber;
            }

            return 0;
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de sua parte de dados em string
        /// </summary>
        /// <param name="messageData">Representação da parte de dados da mensagem</param>
        /// <param name="data">Dados da mensagem em string</param>
        /// <param name="type">Tipo da mensagem</param>
        private void DecodeMessageData(IMessageData messageData, string data, char type)
        {
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de EmptyData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo EmptyData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(EmptyData messageData, string data, char type)
        {
            // Data is converted to a digit string first and needs at least 24 digits: record flag
            // 2, operation mode 2, then ten terminal modes of 2 each.
            data = Util.ConvertBCDToString(data);

            // The record flag is true only for "01".
            messageData.ExistsRecord = data.Substring(0, 2) == ACCESS_SENSOR_PARAMETER_NUMBER;
            messageData.OperationModeType = CM3OperationModeTypeHelper.GetGenericType(data.Substring(2, 2));

            string terminalsOperationMode = data.Substring(4, 20);

            messageData.TerminalOperationModeType = new Dictionary<int, EquipmentModeTypeEnum>();

            // Terminal modes are keyed 1 to 10, taken from digits i*2 and i*2+1 of the 20-digit
            // block.
            for (int i = 0; i < 10; i++)
            {
                messageData.TerminalOperationModeType.Add(i + 1, CM3OperationModeTypeHelper.GetGenericType(terminalsOperationMode.Substring(i * 2, 2)));
            }
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de CollectRecordData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo CollectRecordData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(CollectRecordData messageData, string data, char type)
        {
            // Layout after conversion: block number 2 digits, code digit count 2, then the record
            // count at offset 4, or 6 in the newer 'E' layout, with records starting at 6 or 8.
            int startPosition = 0;
            int codeDigitCount = 0;
            int recordQuantity = 0;
            // Only the 'E' type code selects the newer layout; the flag is also stored on the data
            // for callers.
            bool isNewCollectRecord = type == NEW_COLLECT_RECORD_TYPE;

            messageData.IsNewCollectRecord = isNewCollectRecord;

            data = Util.ConvertBCDToString(data);

            // Header parse failures are not caught here, so they reach DecodeMessage and the whole
            // frame is dropped.
            messageData.BlockNumber = Convert.ToInt32(data.Substring(0, 2));

            // The code digit count sets the width of every code field in the records.
            codeDigitCount = Convert.ToInt32(data.Substring(2, 2));
            messageData.CredentialDigitsQuantity = codeDigitCount;

            if (isNewCollectRecord)
            {
                // Newer layout: two digits at offset 4 are skipped and the count sits at offset 6.
                recordQuantity = Convert.ToInt32(data.Substring(6, 2));
            }
            else
            {
                recordQuantity = Convert.ToInt32(data.Substring(4, 2));
            }

            messageData.RecordQuantity = recordQuantity;

            // A count of 0 leaves Records untouched.
            if (recordQuantity > 0)
            {
                if (isNewCollectRecord)
                {
                    startPosition = 8;
                }
                else
                {
                    startPosition = 6;
                }

                for (int i = 1; i <= recordQuantity; i++)
                {
                    RecordVO record = new RecordVO();
                    // Default event kept when the record fails to parse.
                    record.AccessEvent = AccessEventType.GenericAccessEvent;

                    int terminalPosition = startPosition;
                    // Each record has terminal 2 digits, a code of codeDigitCount digits, date
                    // ddMMyy, time HHmmss, event 2 and function 2, plus an inquiry code 2 in the
                    // newer layout. With 10 code digits in the old layout starting at 6: terminal
                    // 6, code 8, codePosition 18, event 30, function 32, next record at 34.
                    int codePosition = startPosition + codeDigitCount + 2;

                    // Errors inside a record are caught per record, so one bad record does not
                    // drop the others.
                    try
                    {
                        var terminalNumber = Convert.ToInt32(data.Substring(terminalPosition, 2));

                        var code = data.Substring(terminalPosition + 2, codeDigitCount);

                        var dateCM3 = data.Substring(codePosition, 6);
                        var timeCM3 = data.Substring(codePosition + 6, 6);

                        // Event and function codes follow the twelve date and time digits.
                        var accessEventType = CM3AccessEventTypeHelper.GetGenericType(data.Substring(codePosition + 12, 2));
                        var functionCode = data.Substring(codePosition + 14, 2);
                        var inquireAccessTypeCode = string.Empty;
                        if (isNewCollectRecord)
                            inquireAccessTypeCode = data.Substring(codePosition + 16, 2);

                        var day = Convert.ToInt32(dateCM3.Substring(0, 2));
                        var month = Convert.ToInt32(dateCM3.Substring(2, 2));
                        // The century comes from the current year and is joined with the two
                        // digits read: "20" and "07" give 2007.
                        var year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + dateCM3.Substring(4, 2));

                        var hour = Convert.ToInt32(timeCM3.Substring(0, 2));
                        var minute = Convert.ToInt32(timeCM3.Substring(2, 2));
                        var second = Convert.ToInt32(timeCM3.Substring(4, 2));

                        // An out-of-range day or month falls back to 1, and hour and minute fall
                        // back to 0. Seconds are not clamped here, and a day that does not exist
                        // in its month still makes the DateTime constructor throw.
                        if (day < 1 || day > 31)
                            day = 1;

                        if (month < 1 || month > 12)
                            month = 1;

                        if (hour > 23)
                            hour = 0;

                        if (minute > 59)
                            minute = 0;

                        record.TerminalNumber = terminalNumber;
                        // A DateTime failure lands in the catch, which stores it in record.Error.
                        // The record keeps GenericAccessEvent and is still added.
                        record.AccessDateTime = new DateTime(year, month, day, hour, minute, second);
                        record.AccessEvent = accessEventType;

                        // Access events keep the code and function. DecreditedFromWrongList counts
                        // as one only when the inquiry code is not "99". In the older layout the
                        // inquiry code is empty, so it always does.
                        if ((accessEventType == AccessEventType.Denied) ||
                            (accessEventType == AccessEventType.Input) ||
                            (accessEventType == AccessEventType.Output) ||
                            (accessEventType == AccessEventType.Granted) ||
                            (accessEventType == AccessEventType.CreditgedToWrongList) ||
                            ((accessEventType == AccessEventType.DecreditedFromWrongList) && (inquireAccessTypeCode != "99")))
                        {
                            record.Code = code;
                            record.Function = functionCode;
                        }
                        else if ((accessEventType == AccessEventType.SendDataToHardware) ||
                            (accessEventType == AccessEventType.ReceiveSucessfulResponse) ||
                            accessEventType == AccessEventType.DecreditedFromWrongList ||
                            (accessEventType == AccessEventType.ReceiveFailedResponse))
                        {
                            // Events about commands sent to the terminal map the function code to
                            // the request type it answers. DecreditedFromWrongList reaches here
                            // only with inquiry "99".
                            if (functionCode == CLEAR_PROGRAMMING)
                            {
                                // The first two code digits name the cleared list. A card-list
                                // clear maps to ClearFingerprintsProgramming; the rest go through
                                // GetClearProgrammingMessageType.
                                record.ListType = CM3ListTypeHelper.GetGenericType(code.Substring(0, 2));

                                if (record.ListType == ListType.CardList)
                                {
                                    record.RequestMessageType = MessageType.ClearFingerprintsProgramming;
                                }
                                else
                                {
                                    record.RequestMessageType = this.GetClearProgrammingMessageType(record.ListType.Value);
                                }
                            }
                            else if (functionCode == SET_DATE_TIME)
                            {
                                record.RequestMessageType = MessageType.SetDateTimeAndDst;
                            }
                            else if (functionCode == SET_GENERAL_CONFIG)
                            {
                                record.RequestMessageType = MessageType.SetGeneralConfig;
                            }
                            else if (functionCode == ADD_OR_REMOVE_CREDENTIAL)
                            {
                                // Add and remove responses are both reported as GenericAdd.
                                record.RequestMessageType = MessageType.GenericAdd;

                                if (accessEventType == AccessEventType.ReceiveSucessfulResponse)
                                {
                                    // Recorded and sent counts come from the first and last four
                                    // code digits: code "00120150" gives 12 recorded and 150 sent.
                                    record.ListRecordedQuantity = Convert.ToInt32(code.Substring(0, 4));
                                    record.ListSentQuantity = Convert.ToInt32(code.Substring(code.Length - 4, 4));
                                }
                            }
                            else if (functionCode == SEND_FINGERPRINT)
                            {
                                record.RequestMessageType = MessageType.SendFingerprint;

                                // A successful fingerprint response counts as one recorded and one
                                // sent; any other event keeps the code.
                                if (accessEventType == AccessEventType.ReceiveSucessfulResponse)
                                {
                                    record.ListRecordedQuantity = 1;
                                    record.ListSentQuantity = 1;
                                }
                                else
                                {
                                    record.Code = code;
                                }
                            }
                            else if (functionCode == ADD_FIRMWARE_TO_TERMINAL)
                            {
                                record.RequestMessageType = MessageType.SendFirmwareOrBootloaderToTerminal;
                                // Firmware responses read the same four-digit counts for every
                                // event type in this branch.
                                record.ListRecordedQuantity = Convert.ToInt32(code.Substring(0, 4));
                                record.ListSentQuantity = Convert.ToInt32(code.Substring(code.Length - 4, 4));
                            }
                            else if (functionCode == ADD_FIRMWARE_TO_TERMINAL_RESPONSE)
                            {
                                // The firmware response code yields SendTerminalFirmware with no
                                // counts.
                                record.RequestMessageType = MessageType.SendTerminalFirmware;
                            }
                            else if (functionCode == REMOVE_INDIVIDUAL_FINGERPRINT)
                            {
                                record.RequestMessageType = MessageType.RemoveFingerprint;
                            }
                            else if (functionCode == ACTIVATE_OR_DEACTIVATE_EQUIPMENT)
                            {
                                record.RequestMessageType = MessageType.ActivateOrDeactivateEquipment;
                            }
                            else if (functionCode == ALLOWANACCESS)
                            {
                                record.RequestMessageType = MessageType.AllowAnAccess;
                            }
                        }

                        // The inquiry type is set only in the newer layout and only when it is not
                        // "99".
                        if (!string.IsNullOrEmpty(inquireAccessTypeCode) && inquireAccessTypeCode != "99")
                        {
                            record.AccessInquiry = CM3InquireAccessTypeHelper.GetGenericType(inquireAccessTypeCode);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is stored instead of thrown, so callers see it on the
                        // record.
                        record.Error = ex;
                    }

                    // One record is added per iteration, whether or not parsing succeeded, so
                    // recordQuantity records are added in all.
                    messageData.Records.Add(record);

                    // The next record starts after this one regardless of errors: 16 digits past
                    // codePosition in the old layout, 18 in the new.
                    startPosition = isNewCollectRecord ? codePosition + 18 : codePosition + 16;
                }
            }
        }

        /// <summary>
        /// Maps a list type to the clear message type that sends it; unlisted types give null.
        /// </summary>
        private MessageType? GetClearProgrammingMessageType(ListType listType)
        {
            switch (listType)
            {
                case ListType.CardList: // Lista de cartões
                    return MessageType.ClearCommandsProgramming;
                case ListType.F22Cards: // Lista de cartões F22
                    return MessageType.ClearCredentialProgramming;
                case ListType.CommunicationList: // Lista de comunicação
                    return MessageType.ClearFunctionsProgramming;
                case ListType.FingerprintList: // Lista de impressões digitais
                    return MessageType.ClearFingerprintsProgramming;
                case ListType.Supervisors: // Lista de supervisores
                    return MessageType.ClearSupervisorProgramming;
                case ListType.SystemMessages: // Lista de mensagens de sistema
                    return MessageType.ClearSystemMessagesProgramming;
                case ListType.UserMessages: // Lista de mensagens de usuário
                    return MessageType.ClearUserMessagesProgramming;
                case ListType.IClasses: // Lista de IClasses
                    return MessageType.ClearAllProgramming;
            }

            return null;
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de OperationStatusResponseData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo OperationStatusResponseData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(OperationStatusResponseData messageData, string data, char type)
        {
            // The first two digits give the mode: "00" Pedestal, "01" Access, anything else null.
            data = Util.ConvertBCDToString(data);

            if (data.Substring(0, 2) == ACTUATION_PARAMETER_NUMBER)
            {
                messageData.OperationModeType = EquipmentModeTypeEnum.Pedestal;
            }
            else if (data.Substring(0, 2) == ACCESS_SENSOR_PARAMETER_NUMBER)
            {
                messageData.OperationModeType = EquipmentModeTypeEnum.Access;
            }
            else
            {
                messageData.OperationModeType = null;
            }

            // The next eight digits are kept as the bootloader version text.
            messageData.BootloaderVersion = data.Substring(2, 8);
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de ResultData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo ResultData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(ResultData messageData, string data, char type)
        {
            // The status comes from the frame type code, not from the data.
            if (type == '\0')
            {
                messageData.Status = ResultStatusType.Success;
            }
            else if (type == '\x0001')
            {
                messageData.Status = ResultStatusType.Failure;
                // A failure with data reads it as a number: 1 means InvalidCrc and any other value
                // TimeOut. Without data, ErrorCode is left as it was.
                if (!string.IsNullOrEmpty(data))
                {
                    data = Util.ConvertBCDToString(data);
                    int errorCode = Convert.ToInt32(data);
                    messageData.ErrorCode = errorCode == 1 ? ErrorCodeType.InvalidCrc : ErrorCodeType.TimeOut;
                }
            }
            else if (type == 'c')
            {
                messageData.Status = ResultStatusType.InProgress;
            }
            else if (type == 'D')
            {
                messageData.Status = ResultStatusType.FinishedOkWithErrorsOnRecording;
                // The data holds the processed count, e.g. "0042" gives 42.
                data = Util.ConvertBCDToString(data);
                messageData.ProcessedCount = Convert.ToInt32(data);
            }
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de ExtendedStatusResponseData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo ExtendedStatusResponseData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(ExtendedStatusResponseData messageData, string data, char type)
        {
            int dataCount = 0;
            int valueSize = 6;
            int blockTypeCode = 0;
            int blockSize = 0;
            string blockData = string.Empty;

            // Records have the shape the configuration encoder writes: group 2 digits, item 2,
            // count 2, then a value of 2 * count digits. The first two digits of the data are
            // skipped.
            data = Util.ConvertBCDToString(data);

            // Advances by 6 header digits plus the value length: record "00000101" has blockSize 2
            // and moves dataCount forward by 8.
            for (dataCount = 2; dataCount < data.Length; dataCount += (valueSize + blockSize))
            {
                // The group is parsed as a decimal number, so "10" is 10 and "20" is 20; the 0x00
                // to 0x05 literals below equal 0 to 5.
                blockTypeCode = Convert.ToInt32(data.Substring(dataCount, 2));

                // Group 00: items 00 exit number, 04 quiescent signal, 05 pulse time, 09
                // continuous actuation, 10 IsBlockedAfterRansack.
                if (blockTypeCode == 0x00) // Exit
                {
                    // Value length in digits is twice the count field: count 02 gives four digits.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // ActuationExitNumber
                    {
                        // "00" maps to Exit1 and "01" to Exit2, mirroring SetActuationParameters.
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.ActuationExitNumber = ExitNumberType.Exit1;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.ActuationExitNumber = ExitNumberType.Exit2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // Burla
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.ActuationQuiescentSignal = QuiescentSignalType.Open;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.ActuationQuiescentSignal = QuiescentSignalType.Closed;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == CONFIGURE_DIRECTION_PARAMETER_NUMBER) // ConfigureDirection
                    {
                        // Pulse time is the whole value read as a decimal number.
                        messageData.ActuationPulseTime = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == "09") // Actuation
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsAllowedContinuousActuation = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsAllowedContinuousActuation = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == DST_PARAMETER_NUMBER) // DST
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsBlockedAfterRansack = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsBlockedAfterRansack = true;
                        }
                    }
                }
                else if (blockTypeCode == 0x01) // Sensor
                {
                    // Group 01: items 01 entry number, 02 sensor type, 04 quiescent signal, 06
                    // timeout, 07 intrusion, 08 debounce.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // SensorEntryNumber
                    {
                        // Entry numbers decode as "00" Disabled, "01" Entry1 and "02" Entry2, the
                        // same mapping used in groups 02 to 04.
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.SensorEntryNumber = InputNumberType.Disabled;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.SensorEntryNumber = InputNumberType.Entry1;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.SensorEntryNumber = InputNumberType.Entry2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER) // SensorType
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.SensorType = SensorInputType.NotIlluminate;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.SensorType = SensorInputType.Illuminate;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER)
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.SensorQuiescentSignal = QuiescentSignalType.Open;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.SensorQuiescentSignal = QuiescentSignalType.Closed;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == SAFE_ACTUATION_PARAMETER_NUMBER)
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.SensorTimeout = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == SAFE_SENSOR_PARAMETER_NUMBER)
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsSensorSignalingIntrusion = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsSensorSignalingIntrusion = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "08")
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.SensorDebounce = Convert.ToInt32(blockData);
                    }
                }
                else if (blockTypeCode == 0x02) // AccessNotCompleted
                {
                    // Group 02: entry number, quiescent signal and debounce.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // AccessNotCompletedEntryNumber
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.AccessNotCompletedEntryNumber = InputNumberType.Disabled;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.AccessNotCompletedEntryNumber = InputNumberType.Entry1;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.AccessNotCompletedEntryNumber = InputNumberType.Entry2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // AccessNotCompletedQuiescentSignal
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.AccessNotCompletedQuiescentSignal = QuiescentSignalType.Open;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.AccessNotCompletedQuiescentSignal = QuiescentSignalType.Closed;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "08") // AccessNotCompletedDebounce
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.AccessNotCompletedDebounce = Convert.ToInt32(blockData);
                    }
                }
                else if (blockTypeCode == 0x03) // ActuationRequest
                {
                    // Group 03: entry number, request type, quiescent signal and debounce.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // ActuationRequestEntryNumber
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.ActuationRequestEntryNumber = InputNumberType.Disabled;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.ActuationRequestEntryNumber = InputNumberType.Entry1;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.ActuationRequestEntryNumber = InputNumberType.Entry2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACTUATION_REQUEST_PARAMETER_NUMBER) // ActuationRequestType
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // The request type is mapped back through the same helper the encoder
                        // uses.
                        messageData.ActuationRequestType = CM3ActuationInputTypeHelper.GetGenericType(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // ActuationRequestQuiescentSignal
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.ActuationRequestQuiescentSignal = QuiescentSignalType.Open;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.ActuationRequestQuiescentSignal = QuiescentSignalType.Closed;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "08") // ActuationRequestDebounce
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.ActuationRequestDebounce = Convert.ToInt32(blockData);
                    }
                }
                else if (blockTypeCode == 0x04) // Burla
                {
                    // Group 04 has the same items as group 02.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // BurlaEntryNumber
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BurlaEntryNumber = InputNumberType.Disabled;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BurlaEntryNumber = InputNumberType.Entry1;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.BurlaEntryNumber = InputNumberType.Entry2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // BurlaQuiescentSignal
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BurlaQuiescentSignal = QuiescentSignalType.Open;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BurlaQuiescentSignal = QuiescentSignalType.Closed;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "08") // BurlaDebounce
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.BurlaDebounce = Convert.ToInt32(blockData);
                    }
                }
                else if (blockTypeCode == 0x05) // ConfigureDirection
                {
                    // Group 05, item 00: "01" Entry, "02" Exit; other values leave AccessDirection
                    // unchanged.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // AccessDirection
                    {
                        if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.AccessDirection = AccessDirectionType.Entry;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.AccessDirection = AccessDirectionType.Exit;
                        }
                    }
                }
                else if (blockTypeCode == 10) // DST
                {
                    // Group 10: item 00 is the DST period as two yyyyMMdd dates, and item 01 the
                    // current date and time as ddMMyyyyHHmmss.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // PeriodAutomaticDST
                    {
                        // Begin date in digits 0 to 7 and end date in 8 to 15.
                        var initialYear = Convert.ToInt32(blockData.Substring(0, 4));
                        var initialMonth = Convert.ToInt32(blockData.Substring(4, 2));
                        var initialDay = Convert.ToInt32(blockData.Substring(6, 2));

                        // Clamped as in the collect records: an invalid day or month becomes 1,
                        // and years are used as read.
                        if (initialDay < 1 || initialDay > 31)
                            initialDay = 1;

                        if (initialMonth < 1 || initialMonth > 12)
                            initialMonth = 1;

                        var finalYear = Convert.ToInt32(blockData.Substring(8, 4));
                        var finalMonth = Convert.ToInt32(blockData.Substring(12, 2));
                        var finalDay = Convert.ToInt32(blockData.Substring(14, 2));

                        if (finalDay < 1 || finalDay > 31)
                            finalDay = 1;

                        if (finalMonth < 1 || finalMonth > 12)
                            finalMonth = 1;

                        messageData.DstDateBegin = new DateTime(initialYear, initialMonth, initialDay);
                        messageData.DstDateEnd = new DateTime(finalYear, finalMonth, finalDay);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // Hour
                    {
                        // Day 0-1, month 2-3, year 4-7, hour 8-9, minute 10-11, second 12-13.
                        var day = Convert.ToInt32(blockData.Substring(0, 2));
                        var month = Convert.ToInt32(blockData.Substring(2, 2));
                        var year = Convert.ToInt32(blockData.Substring(4, 4));

                        if (day < 1 || day > 31)
                            day = 1;

                        if (month < 1 || month > 12)
                            month = 1;

                        var hour = Convert.ToInt32(blockData.Substring(8, 2));
                        var minute = Convert.ToInt32(blockData.Substring(10, 2));
                        var second = Convert.ToInt32(blockData.Substring(12, 2));

                        // Hour and minute are clamped; seconds are not.
                        if (hour > 23)
                            hour = 0;

                        if (minute > 59)
                            minute = 0;

                        messageData.CurrentDateTime = new DateTime(year, month, day, hour, minute, second);
                    }
                }
                else if (blockTypeCode == 20) // DataRead
                {
                    // Group 20 items: flags for each read format, card-format texts in items
                    // ending in 1, the Wiegand37 pattern in 90, the parity flag in 62, encryption
                    // in 02 and 2-of-5 in 04. Flags and texts use Dictionary.Add, which throws if
                    // the key is already there; that exception makes DecodeMessage drop the frame.
                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // Wiegand35
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand35, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand35, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == DATA_READ_TYPE_PARAMETER_NUMBER) // Biometric
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Biometric, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Biometric, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == RULE_IN_THE_LIST_PARAMETER_NUMBER) // Wiegand26
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand26, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand26, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "40") // F34ShortRange
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.F34ShortRange, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.F34ShortRange, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "50") // Prox32
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Prox32, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Prox32, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "60") // F32Long
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.F32Long, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.F32Long, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "70") // SmartCard
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // Item 70 registration number: "00" none, "01" ProximityUid, "02"
                        // SmartCard, "03" SmartCardWithFlag.
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingRegistrationNumber = null;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingRegistrationNumber = FormatReadingRegistrationNumberType.ProximityUid;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingRegistrationNumber = FormatReadingRegistrationNumberType.SmartCard;
                        }
                        else if (blockData == ACTUATION_REQUEST_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingRegistrationNumber = FormatReadingRegistrationNumberType.SmartCardWithFlag;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "80") // Wiegand34
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsWiegand35Enabled = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsWiegand35Enabled = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "90") // Wiegand37
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.Wiegand37PatternType = null;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.Wiegand37PatternType = PatternWiegand37TypeEnum.Pattern1;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.Wiegand37PatternType = PatternWiegand37TypeEnum.Pattern2;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // Length35Wiegand
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // Card-format values are converted back with ConvertStringToBCD before
                        // storing.
                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand35, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == BIOMETRICS_PARAMETER_NUMBER) // LengthBiometric
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Biometric, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == RULE_NOT_IN_THE_LIST_PARAMETER_NUMBER) // Length26Wiegand
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand26, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "41") // Length34ShortRange
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.F34ShortRange, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "51") // Length32P
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Prox32, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "61") // LengthLongFormat
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.F32Long, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "71") // LengthSmartCard
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.SmartCard, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "81") // Length34Wiegand
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand34, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "91") // Length37Wiegand
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand32WithParity, Util.ConvertStringToBCD(blockData));
                    }
                    else if (data.Substring(dataCount + 2, 2) == "62") // HasWiegandParityReading
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.HasWiegandParityReading = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.HasWiegandParityReading = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER) // Encryption
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // The first pair is the mode. Standard modes then read 10 + 14 + 2 + 2
                        // digits at offsets 2, 12, 26 and 28, the layout SetEncryptionParameters
                        // writes.
                        if (blockData.Substring(0, 2) == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.EncryptionType = EncryptionTypeEnum.Standard1;
                            messageData.Vector1 = blockData.Substring(2, 10);
                            messageData.Vector2 = blockData.Substring(12, 14);
                            messageData.Verifier1 = blockData.Substring(26, 2);
                            messageData.Verifier2 = blockData.Substring(28, 2);
                        }
                        else if (blockData.Substring(0, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.EncryptionType = EncryptionTypeEnum.Standard2;
                            messageData.Vector1 = blockData.Substring(2, 10);
                            messageData.Vector2 = blockData.Substring(12, 14);
                            messageData.Verifier1 = blockData.Substring(26, 2);
                            messageData.Verifier2 = blockData.Substring(28, 2);
                        }
                        else if (blockData.Substring(0, 2) == ACTUATION_REQUEST_PARAMETER_NUMBER)
                        {
                            messageData.EncryptionType = EncryptionTypeEnum.Hidden2;
                        }
                        else if (blockData.Substring(0, 2) == BURLA_PARAMETER_NUMBER)
                        {
                            messageData.EncryptionType = EncryptionTypeEnum.Hidden1;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // Customization2Of5
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // The first pair is the mode. For "01" and "02", the next pair and the
                        // following four digits give the max digit count and the customization
                        // code.
                        if (blockData.Substring(0, 2) == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.CardCustomization = null;
                        }
                        else if (blockData.Substring(0, 2) == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.CardCustomization = CardCustomizationType.ReadingInWholeCard;
                            // The max digit count is the character code of the first character
                            // that ConvertStringToBCD returns for the next pair.
                            messageData.Customization2Of5MaxDigitCount = Convert.ToInt32(Util.ConvertStringToBCD(blockData.Substring(2, 2))[0]);
                            messageData.Customization2Of5Code = Convert.ToInt32(blockData.Substring(4, 4));
                        }
                        else if (blockData.Substring(0, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.CardCustomization = CardCustomizationType.ReadingInDefinedDigits;
                            messageData.Customization2Of5MaxDigitCount = Convert.ToInt32(Util.ConvertStringToBCD(blockData.Substring(2, 2))[0]);
                            messageData.Customization2Of5Code = Convert.ToInt32(blockData.Substring(4, 4));
                        }
                    }
                }
                else if (blockTypeCode == 21) // Biometric
                {
                    // Group 21 items: 00 one-to-many, 01 security level, 02 attempts, 03 reader
                    // position, 50 identification flag, 51 command, 52 status.
                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // HasBiometricOneToMany
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.HasBiometricOneToMany = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.HasBiometricOneToMany = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // SecurityLevel
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.SecurityLevelSensor = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER) // TryQuantity
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        messageData.NumAttemptsOfFingerprint = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACTUATION_REQUEST_PARAMETER_NUMBER) // ReaderPosition
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        // Values "00", "01", "02", "04" and "05" are mapped; any other value
                        // leaves PositionReading unchanged.
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.PositionReading = PositionReadingTypeEnum.Facade;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.PositionReading = PositionReadingTypeEnum.InternalInput;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.PositionReading = PositionReadingTypeEnum.ExternalInput;
                        }
                        else if (blockData == BURLA_PARAMETER_NUMBER)
                        {
                            messageData.PositionReading = PositionReadingTypeEnum.BothWithEnabledSensorBiometric;
                        }
                        else if (blockData == CONFIGURE_DIRECTION_PARAMETER_NUMBER)
                        {
                            messageData.PositionReading = PositionReadingTypeEnum.External1InputBoth;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "50") // BiometricIdentificationEnabled
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsBiometricIdentificationEnabled = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsBiometricIdentificationEnabled = true;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "51") // BiometricCommand
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.Inexistent;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.VigilantAccessMode;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.LearningMode;
                        }
                        else if (blockData == ACTUATION_REQUEST_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.RemoveAllDigits;
                        }
                        else if (blockData == BURLA_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.EnableTerminalAllTheTime;
                        }
                        else if (blockData == CONFIGURE_DIRECTION_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.EnableTerminal1Minute;
                        }
                        else if (blockData == SAFE_ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.EnableTerminal3Minutes;
                        }
                        else if (blockData == SAFE_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BiometricCommand = BiometricCommandEnum.EnableTerminal5Minutes;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "52") // BiometricStatus
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.SensorDisabled;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.SensorEnabled;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.CurrentlyReading;
                        }
                        else if (blockData == ACTUATION_REQUEST_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.SensorEnabledAllTheTime;
                        }
                        else if (blockData == BURLA_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.SensorEnabledForOneMinute;
                        }
                        else if (blockData == CONFIGURE_DIRECTION_PARAMETER_NUMBER)
                        {
                            messageData.BiometricStatus = BiometricStatusEnum.SensorEnabledForFiveMinutes;
                        }
                    }
                }
                else if (blockTypeCode == 22) // Keyboard
                {
                    // Group 22, item 00: keyboard access flag.
                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // HasAccessByKeyboard
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.HasAccessByKeyboard = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.HasAccessByKeyboard = true;
                        }
                    }
                }
                else if (blockTypeCode == 23) // ReadingMode
                {
                    // Group 23, item 00: reading with the door open.
                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // IsReadingOpenedDoorEnabled
                    {
                        blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                        blockData = data.Substring(dataCount + 6, blockSize);

                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.IsReadingOpenedDoorEnabled = false;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.IsReadingOpenedDoorEnabled = true;
                        }
                    }
                }
                else if (blockTypeCode == 24) // SmartCard
                {
                    // Group 24: smart card sector, block, offset, key and max digits in items 70
                    // to 74, the smart proximity flag in 90 and its card format in 91. The key is
                    // kept as the digit string read.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == "70") // SmartCardSector
                    {
                        messageData.SmartCardSector = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == "71") // SmartCardBlockNumber
                    {
                        messageData.SmartCardBlockNumber = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == "72") // SmartCardOffset
                    {
                        messageData.SmartCardOffset = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == "73") // SmartCardEncryptedKey
                    {
                        messageData.SmartCardEncryptedKey = blockData;
                    }
                    else if (data.Substring(dataCount + 2, 2) == "74") // SmartCardMaxDigitCount
                    {
                        messageData.SmartCardMaxDigitCount = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == "90") // UseSmartProximity
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.SmartProximity, false);
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.SmartProximity, true);
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == "91") // LengthSmartProximity
                    {
                        messageData.CardFormatDictionary.Add(FormatReadingTypeEnum.SmartProximity, Util.ConvertStringToBCD(blockData));
                    }
                }
                else if (blockTypeCode == 30) // BatchModeInList
                {
                    // Group 30: item 00 gives Disabled or EnabledBatchSend, and item 04 gives
                    // Disabled, Unoptimized, Optimized or PartialOptimized for "00" to "03".
                    // Whichever item comes later in the data sets the final value.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER)
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.DisabledBatchSend;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.EnabledBatchSend;
                        }
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER)
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.DisabledBatchSend;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.EnabledUnoptimizedBatchSend;
                        }
                        else if (blockData == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.EnabledOptimizedBatchSend;
                        }
                        else if (blockData == ACTUATION_REQUEST_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeInList = BatchModeInListType.EnabledPartialOptimizedBatchSend;
                        }
                    }
                }
                else if (blockTypeCode == 31) // BatchModeNotInList
                {
                    // Group 31, item 00: not-in-list batch mode.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER)
                    {
                        if (blockData == ACTUATION_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeNotInList = BatchModeNotInListType.DisabledWithoutBatchSend;
                        }
                        else if (blockData == ACCESS_SENSOR_PARAMETER_NUMBER)
                        {
                            messageData.BatchModeNotInList = BatchModeNotInListType.EnabledWithoutBatchSend;
                        }
                    }
                }
                else if (blockTypeCode == 41) // Versions
                {
                    // Group 41 versions: items 00 and 01 format eight digits as two.two.four, so
                    // "01020003" gives "01.02.0003". Item 02 is converted back with
                    // ConvertStringToBCD.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER)
                    {
                        // FirmwareVersion
                        messageData.FirmwareVersion = blockData.Substring(0, 2) + "." + blockData.Substring(2, 2) + "." + blockData.Substring(4, 4);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER)
                    {
                        // BootloaderVersion
                        messageData.BootloaderVersion = blockData.Substring(0, 2) + "." + blockData.Substring(2, 2) + "." + blockData.Substring(4, 4);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER)
                    {
                        // BiometricFirmwareVersion
                        messageData.BiometricFirmwareVersion = Util.ConvertStringToBCD(blockData);
                    }
                }
                else if (blockTypeCode == 50) // Format
                {
                    // Group 50 memory format: max digits, description, credential capacity and
                    // occupation, template capacity and occupation, in items 00 to 05.
                    blockSize = 2 * Convert.ToInt32(data.Substring(dataCount + 4, 2));
                    blockData = data.Substring(dataCount + 6, blockSize);

                    if (data.Substring(dataCount + 2, 2) == ACTUATION_PARAMETER_NUMBER) // MaxDigits
                    {
                        messageData.MemoryFormatMaxDigit = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_SENSOR_PARAMETER_NUMBER) // Description
                    {
                        messageData.MemoryFormatDescription = blockData;
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACCESS_NOT_COMPLETED_PARAMETER_NUMBER) // credentialQuantity
                    {
                        messageData.MemoryFormatCredentialCapacity = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == ACTUATION_REQUEST_PARAMETER_NUMBER) // CredentialOccupies
                    {
                        messageData.MemoryFormatCredentialOcupation = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == BURLA_PARAMETER_NUMBER) // fingerprintQuantity
                    {
                        messageData.MemoryFormatTemplateCapacity = Convert.ToInt32(blockData);
                    }
                    else if (data.Substring(dataCount + 2, 2) == CONFIGURE_DIRECTION_PARAMETER_NUMBER) // FingerprintQuantityOccupied
                    {
                        messageData.MemoryFormatTemplateOcupation = Convert.ToInt32(blockData);
                    }
                }
                else if (blockTypeCode == 99) // FirmwareDebug
                {
                    // Group 99 takes the rest of the data, from the group code on, and logs it.
                    blockSize = data.Length - dataCount;
                    blockData = data.Substring(dataCount, blockSize);

                    CommunicationLogger.Log("NetworkTraceLogger", LogType.Information, "ExtendedStatusResponseData - FirmwareDebug: " + blockData, null, null);

                    // The break leaves the for loop, so nothing after group 99 is read.
                    break;
                }
            }
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de StatusResponseData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo StatusResponseData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(StatusResponseData messageData, string data, char type)
        {
            int dataSize = 0;
            int startPosition = 0;

            // After conversion: terminal number in two digits, then records of code 2, two unread
            // digits, count 2 and 2 * count value digits.
            data = Util.ConvertBCDToString(data);

            // This terminal number also feeds GetTerminalNumber for StatusAndTimeResponse frames.
            messageData.TerminalNumber = Convert.ToInt32(data.Substring(0, 2));

            // Steps by dataSize + 5 and then by 1, i.e. the 6 header digits plus the value. From
            // 2, a record with count 07 moves to 2 + 14 + 6 = 22.
            for (startPosition = 2; startPosition < data.Length; startPosition += (dataSize + 5), startPosition++)
            {
                // Code
                string code = data.Substring(startPosition, 2);

                // The value length is twice the count; the two digits between code and count are
                // not read.
                dataSize = 2 * Convert.ToInt32(data.Substring(startPosition + 4, 2));

                // Data
                int dataPosition = startPosition + 6;

                switch (code)
                {
                    // Code 40: date and time as ddMMyyyyHHmmss. Day, month, hour and minute are
                    // clamped as elsewhere, and seconds are used as read.
                    case "40":  // Current date and time
                        int day = Convert.ToInt32(data.Substring(dataPosition, 2));
                        int month = Convert.ToInt32(data.Substring(dataPosition + 2, 2));
                        int year = Convert.ToInt32(data.Substring(dataPosition + 4, 4));

                        int hour = Convert.ToInt32(data.Substring(dataPosition + 8, 2));
                        int minute = Convert.ToInt32(data.Substring(dataPosition + 10, 2));
                        int second = Convert.ToInt32(data.Substring(dataPosition + 12, 2));

                        if (day < 1 || day > 31)
                            day = 1;

                        if (month < 1 || month > 12)
                            month = 1;

                        if (hour > 23)
                            hour = 0;

                        if (minute > 59)
                            minute = 0;

                        messageData.CurrentDateTime = new DateTime(year, month, day, hour, minute, second);

                        break;

                    // Codes 41 and 44 keep eight version digits as text; other codes are skipped.
                    case "41":  // Application version
                        messageData.FirmwareVersion = data.Substring(dataPosition, 8);
                        break;

                    case "44":  // Bootloader version
                        messageData.BootloaderVersion = data.Substring(dataPosition, 8);
                        break;
                }
            }
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de InquireAccessData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo InquireAccessData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(InquireAccessData messageData, string data, char type)
        {
            // Fixed layout after conversion, 40 digits: terminal 0-1, code 2-21, inquiry type
            // 22-23, direction 24-25, function 26-27, date ddMMyy 28-33, time HHmmss 34-39.
            data = Util.ConvertBCDToString(data);

            // Terminal Number
            messageData.TerminalNumber = Convert.ToInt32(data.Substring(0, 2));

            // Code
            messageData.Code = data.Substring(2, 20);

            // Access inquire type
            messageData.AccessInquiryType = CM3InquireAccessTypeHelper.GetGenericType(data.Substring(22, 2));

            // Access direction type
            messageData.AccessDirectionType = CM3AccessDirectionTypeHelper.GetGenericType(data.Substring(24, 2));

            // Function
            messageData.Function = data.Substring(26, 2);

            int day = Convert.ToInt32(data.Substring(28, 2));
            int month = Convert.ToInt32(data.Substring(30, 2));
            // Century taken from the current year, as in the collect records.
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(32, 2));

            int hour = Convert.ToInt32(data.Substring(34, 2));
            int minute = Convert.ToInt32(data.Substring(36, 2));
            int second = Convert.ToInt32(data.Substring(38, 2));

            if (day < 1 || day > 31)
                day = 1;

            if (month < 1 || month > 12)
                month = 1;

            if (hour > 23)
                hour = 0;

            if (minute > 59)
                minute = 0;

            // Here seconds above 59 are reset as well. A day that does not exist in its month,
            // such as 31 in April, still makes the DateTime constructor throw.
            if (second > 59)
                second = 0;

            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Decodifica uma mensagem a partir de uma string com os dados de EndAccessData
        /// </summary>
        /// <param name="messageData">Dado da mensagem do tipo EndAccessData</param>
        /// <param name="data">Dados da mensagem em string</param>
        private void DecodeMessageData(EndAccessData messageData, string data, char type)
        {
            // Same scheme as InquireAccessData, 38 digits: terminal 0-1, code 2-21, event 22-23,
            // function 24-25, date 26-31, time 32-37.
            data = Util.ConvertBCDToString(data);

            // Terminal Number
            messageData.TerminalNumber = Convert.ToInt32(data.Substring(0, 2));

            // Code
            messageData.Code = data.Substring(2, 20);

            // EndAccessEventType
            messageData.EndAccessEventType = CM3AccessEventTypeHelper.GetGenericType(data.Substring(22, 2));

            // Function
            messageData.Function = data.Substring(24, 2);

            int day = Convert.ToInt32(data.Substring(26, 2));
            int month = Convert.ToInt32(data.Substring(28, 2));
            // Century from the current year joined with the two year digits, as in
            // InquireAccessData.
            int year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(30, 2));

            int hour = Convert.ToInt32(data.Substring(32, 2));
            int minute = Convert.ToInt32(data.Substring(34, 2));
            int second = Convert.ToInt32(data.Substring(36, 2));

            if (day < 1 || day > 31)
                day = 1;

            if (month < 1 || month > 12)
                month = 1;

            if (hour > 23)
                hour = 0;

            if (minute > 59)
                minute = 0;

            if (second > 59)
                second = 0;

            // Values are clamped as in InquireAccessData, seconds included, before the DateTime is
            // built.
            messageData.DateAndTime = new DateTime(year, month, day, hour, minute, second);
        }

        #endregion
    }
}
