/*
 * Implements a framed serial protocol for an access-control device. Outgoing messages become
 * character strings, and incoming characters are rebuilt into messages. EncodeMessage takes a type
 * code from a table or from the payload, and numbers software-controlled messages from a rolling
 * 128 to 255 counter. It picks the payload encoder by the data's runtime type, then wraps address,
 * type, number, length, payload and a 7-bit checksum between start and stop characters.
 * DecodeMessage adds incoming text to a buffer kept across calls and runs a per-character state
 * machine to find the first complete frame for the configured address, then hands the payload to a
 * decoder chosen by data type. Replies to software-controlled messages are accepted only when
 * their number equals the last number handed out, and collected records update actuation and
 * intrusion flags that empty-record replies later report.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpProtocol : IHardwareProtocol
    {
        /// <summary>
        /// Frame delimiters: the stop character ends every encoded frame and is what DecodeMessage
        /// waits for before it scans at all.
        /// </summary>
        private const char MESSAGE_START = '\u00FE';
        private const char MESSAGE_STOP = '\u00F0';
        /// <summary>
        /// When two of these arrive in a row, DecodeMessage drops the character that follows them.
        /// </summary>
        private const char ATTENTION = '\u0001';

        /// <summary>
        /// Range of the sequence numbers GetNextMessageNumber hands out; this class never produces
        /// a number below 128.
        /// </summary>
        private const byte MIN_MESSAGE_NUMBER = 128;
        private const byte MAX_MESSAGE_NUMBER = 255;

        /// <summary>
        /// Address of the first configured hardware; received frames carrying any other address are
        /// skipped.
        /// </summary>
        private int _address;

        /// <summary>
        /// Latest actuation and intrusion state seen in collected records, later copied into
        /// empty-record replies; both start false.
        /// </summary>
        private bool isActuated;
        private bool intrusionDetected;
        /// <summary>
        /// Starts one below the range so the first call to GetNextMessageNumber yields 128;
        /// DecodeMessage also compares replies to software-controlled messages against this value.
        /// </summary>
        private byte _messageNumber = 127;
        /// <summary>
        /// Received characters not yet consumed by a decoded frame; kept across DecodeMessage calls
        /// so a frame split over several reads can be joined.
        /// </summary>
        private StringBuilder _buffer = new StringBuilder();

        /// <summary>
        /// Outgoing type codes by message type; types missing here get their code from the payload
        /// instead.
        /// </summary>
        private Dictionary<MessageType, char> _encodeMessageTypeMapping =
            new Dictionary<MessageType, char>();

        /// <summary>
        /// Incoming type characters to message types; three characters map to Result, and the
        /// Result decoder tells them apart by the raw character.
        /// </summary>
        private Dictionary<char, MessageType> _decodeMessageTypeMapping =
            new Dictionary<char, MessageType>();

        public MicropointXpProtocol(CommunicationConfig config)
        {
            // Only the first hardware config is read, so one instance talks to a single address.
            _address = config.HardwareConfigs[0].Address;

            _encodeMessageTypeMapping.Add(MessageType.AcknowledgeData, '#');
            // Several types share code 0x00 and two share 0x03, so the payload must set them
            // apart, e.g. AddFunction data begins with "02" and AddSystemMessage data with "01".
            _encodeMessageTypeMapping.Add(MessageType.ActivateOrDeactivateEquipment, (char)0x00);
            _encodeMessageTypeMapping.Add(MessageType.AddCredential, (char)0x00);
            _encodeMessageTypeMapping.Add(MessageType.AddFunction, (char)0x00);
            _encodeMessageTypeMapping.Add(MessageType.AddSystemMessage, (char)0x00);
            _encodeMessageTypeMapping.Add(MessageType.AddSupervisor, (char)0x01);
            _encodeMessageTypeMapping.Add(MessageType.AllowAnAccess, (char)0x02);
            _encodeMessageTypeMapping.Add(MessageType.AccessResponse, (char)0x03);
            _encodeMessageTypeMapping.Add(MessageType.AccessResponse2, (char)0x03);
            _encodeMessageTypeMapping.Add(MessageType.ActuateEquipment, (char)0x04);
            _encodeMessageTypeMapping.Add(MessageType.BarCardEncryption, (char)0x05);
            _encodeMessageTypeMapping.Add(MessageType.CollectRecord, (char)0x06);
            _encodeMessageTypeMapping.Add(MessageType.ClearAllProgramming, (char)0x0B);
            _encodeMessageTypeMapping.Add(MessageType.ClearCredentialProgramming, (char)0x0C);
            _encodeMessageTypeMapping.Add(MessageType.ClearFunctionAndSystemMessageProgramming, (char)0x0D);
            _encodeMessageTypeMapping.Add(MessageType.DisplayMessage, (char)0x1A);

            _decodeMessageTypeMapping.Add('@', MessageType.Acknowledge);
            _decodeMessageTypeMapping.Add('A', MessageType.CollectRecord);
            _decodeMessageTypeMapping.Add('B', MessageType.EmptyRecord);
            _decodeMessageTypeMapping.Add('C', MessageType.InquireAccess);
            _decodeMessageTypeMapping.Add('`', MessageType.Result); //ack de sucesso
            _decodeMessageTypeMapping.Add('a', MessageType.Result); //ack de falha
            _decodeMessageTypeMapping.Add('b', MessageType.EndAccess);
            _decodeMessageTypeMapping.Add('c', MessageType.Result); //ack de pega cartão
        }

        //garantir a exclusividade dos numeros das mensagens
        private char GetNextMessageNumber()
        {
            // Byte arithmetic: 255 plus one wraps to 0, which is below the minimum and resets to
            // 128, so the sequence runs 128, 129, ..., 255, 128.
            _messageNumber++;
            if (_messageNumber < MIN_MESSAGE_NUMBER || _messageNumber > MAX_MESSAGE_NUMBER)
            {
                _messageNumber = MIN_MESSAGE_NUMBER;
            }
            return (char)_messageNumber;
        }

        public string EncodeMessage(BaseMessage message)
        {
            // Only software-controlled messages get a fresh number; all others are sent with
            // whatever Number they already carry.
            if (message.IsSoftwareControl)
            {
                message.Number = GetNextMessageNumber();
            }

            char TYPE = EncodeMessageType(message);
            // The overload is chosen at run time from the payload's actual type; payload types
            // without their own overload fall to the IMessageData version and send no data.
            string DATA = EncodeMessageData(message.Data as dynamic);
            StringBuilder lineCode = new StringBuilder();

            // Address as two decimal digits packed as BCD, e.g. 7 goes in as "07"; the decoder
            // reads it back as a single character.
            string hardwareAddess = Util.ConvertStringToBCD(message.Address.ToString().PadLeft(2, '0'));

            lineCode.Append(hardwareAddess); //Endereco
            lineCode.Append(TYPE); //Tipo
            lineCode.Append(message.Number); //Numero de sequencia
            // One character holding the payload's character count, taken after BCD packing and
            // text padding.
            lineCode.Append((char)DATA.Length); //Quantidade de bytes dos dados
            lineCode.Append(DATA); //Dados da mensagem
            // Checksum covers address through payload, because the start character is not inserted
            // yet; its high bit is cleared, and the decoder compares only the low seven bits.
            lineCode.Append((char)(Util.CalculateChecksum(lineCode.ToString()) & 0x7F)); // MSB zerado no checksum
            lineCode.Append(MESSAGE_STOP); //Caracter de finalizacao

            // Prepended last so the start character stays out of the checksum.
            lineCode.Insert(0, MESSAGE_START);

            return lineCode.ToString();
        }

        protected char EncodeMessageType(BaseMessage message)
        {
            // Table lookup first; only types missing from the table reach the payload-based
            // overload.
            if (_encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return _encodeMessageTypeMapping[message.Type];
            }

            return EncodeMessageType(message.Data as dynamic);
        }

        // Para a mensagem de ACK (padrão Access)
        private char EncodeMessageType(AckData messageData)
        {
            // Release, Retention and CardIsRequired give codes 32, 33 and 34; any other value
            // leaves code 0.
            char messageType = (char)0;
            switch (messageData.DefaultMessage)
            {
                case DefaultMessageType.Release:
                    messageType = (char)(32);
                    break;
                case DefaultMessageType.Retention:
                    messageType = (char)(33);
                    break;
                case DefaultMessageType.CardIsRequired:
                    messageType = (char)(34);
                    break;
            }
            return messageType;
        }

        #region Encode

        /// <summary>
        /// Fallback chosen by the dynamic dispatch when no specific overload matches: the frame
        /// goes out with length 0 and no data.
        /// </summary>
        private string EncodeMessageData(IMessageData messageData)
        {
            return String.Empty;
        }

        /// <summary>
        /// Layout: response and beep codes as BCD, then the display text as plain characters;
        /// non-liberated responses add direction, store-card flag, a 16-digit code and, unless a
        /// card is required, a 6-digit password, all BCD.
        /// </summary>
        private string EncodeMessageData(AccessResponseData messageData)
        {
            StringBuilder sbMessage = new StringBuilder();
            string data = string.Empty;

            int qtd = messageData.MessageToDisplay.Length;
            sbMessage.Append(MicropointXpAccessResponseTypeHelper.GetSpecificType(messageData.AccessResponseType));
            sbMessage.Append(MicropointXpBeepTypeHelper.GetSpecificType(messageData.BeepType)); ;
            // Overwrites the caller's MessageToDisplay with the 16-character formatted text.
            messageData.MessageToDisplay = StringUtil.FormattingMessageToDisplay(
                messageData.MessageToDisplay, 16, ' ', PadSideType.Left);

            // Text is appended raw after accent removal, not BCD-packed, so the display gets
            // characters while the codes travel as packed digits.
            data = Util.ConvertStringToBCD(sbMessage.ToString()) + StringUtil.RemoveAccents(messageData.MessageToDisplay);

            // A liberated access ends here: no direction, code or password follow.
            if (messageData.AccessResponseType == AccessResponseType.LiberatedAccess)
            {
                return data;
            }

            sbMessage.Clear();
            // AccessDirectionType is nullable and .Value throws when it is unset, so every
            // non-liberated response needs a direction.
            sbMessage.Append(MicropointXpAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType.Value)); ;
            sbMessage.Append((messageData.StoreCard) ? "01" : "00"); ;
            // Zero-padded on the left to 16 digits, e.g. "4321" becomes twelve zeros followed by
            // "4321".
            sbMessage.Append(messageData.Code.PadLeft(16, '0'));

            // CardRequired responses omit the password, so their payload is six digits shorter
            // before packing.
            if (messageData.AccessResponseType != AccessResponseType.CardRequired)
            {
                sbMessage.Append(messageData.Password.PadLeft(6, '0'));
            }

            data = data + Util.ConvertStringToBCD(sbMessage.ToString());

            return data;
        }

        private string EncodeMessageData(ActivateOrDeactivateEquipmentData messageData)
        {
            // Two flags as two-digit fields, e.g. activated but not controlled gives "0100" before
            // packing.
            return Util.ConvertStringToBCD(
                (messageData.Activated ? "01" : "00") +
                (messageData.ControlledAccess ? "01" : "00"));
        }

        private string EncodeMessageData(AddCredentialData messageData)
        {
            // 22 digits: a 16-digit code then a 6-digit password, both zero-padded on the left.
            return Util.ConvertStringToBCD(
                    messageData.Code.PadLeft(16, '0') +
                    messageData.Password.PadLeft(6, '0'));
        }

        private string EncodeMessageData(AddSupervisorData messageData)
        {
            // Supervisors use a 20-digit code, unlike the 16 digits used for credentials, followed
            // by a 6-digit password.
            string newData = messageData.Code.PadLeft(20, '0') +
                    messageData.Password.PadLeft(6, '0');

            // Permission field: "02" for date and time, "04" for the technical menu, "06" for both
            // (0x02 | 0x04); with neither, nothing is appended and the payload is two digits
            // shorter.
            if (messageData.HasChangeDateAndTimePermission &&
                messageData.HasTechnicalMenuPermission)
            {
                newData = newData + "06";
            }
            else if (messageData.HasChangeDateAndTimePermission)
            {
                newData = newData + "02";
            }
            else if (messageData.HasTechnicalMenuPermission)
            {
                newData = newData + "04";
            }
            return Util.ConvertStringToBCD(newData);
        }

        private string EncodeMessageData(AllowAnAccessData messageData)
        {
            // 16-digit code followed by the direction code.
            return Util.ConvertStringToBCD(
                messageData.Code.PadLeft(16, '0') +
                MicropointXpAccessDirectionTypeHelper.GetSpecificType(messageData.AccessDirectionType));
        }

        private string EncodeMessageData(BarCardEncryptionData messageData)
        {
            String strSequencia = MicropointXpBarCodeEncryptionTypeHelper.GetSpecificType(messageData.BarCardEncryptionType);

            // Unencrypted sends only the type code; other types add both vectors as given, without
            // padding, and both checkers padded to two digits.
            if (messageData.BarCardEncryptionType != EncryptionTypeEnum.Unecrypted)
            {
                strSequencia = strSequencia +
                    messageData.Vector1 +
                    messageData.Vector2 +
                    messageData.Checker1.PadLeft(2, '0') +
                    messageData.Checker2.PadLeft(2, '0');
            }

            return Util.ConvertStringToBCD(strSequencia);
        }

        private string EncodeMessageData(ClearAllProgrammingData messageData)
        {
            // The clear operations differ only in their selector digits: "00" here, "01"
            // credentials, "06" functions and system messages, "08" supervisors.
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

        private string EncodeMessageData(RemoveCredentialData messageData)
        {
            return Util.ConvertStringToBCD(messageData.Code.PadLeft(16, '0'));
        }

        private string EncodeMessageData(SetDateTimeDSTData messageData)
        {
            // 20 digits: day, month, two-digit year, hour, minute, second, then DST start and end
            // as ddMM each, or "0000" when not set.
            return Util.ConvertStringToBCD(
                messageData.CurrentDate.ToString("ddMMyyHHmmss") +
                (messageData.DstDateBegin != null ? messageData.DstDateBegin.Value.ToString("ddMM") : "0000") +
                (messageData.DstDateEnd != null ? messageData.DstDateEnd.Value.ToString("ddMM") : "0000"));
        }

        private string EncodeMessageData(SetGeneralConfigData messageData)
        {
            StringBuilder sbMessage = new StringBuilder();
            string data = string.Empty;

            // .Value on Actuation, EntranceBatchAccess, ExitBatchAccess and Checker throws when
            // unset, so all four must be filled in.
            sbMessage.Append(MicropointXpActuationTypeHelper.GetSpecificType(messageData.Actuation.Value));
            // Actuation time times 100 as four digits, e.g. 2.5 becomes 250 and is sent as "0250";
            // a product of 10000 or more prints five digits and lengthens the payload.
            sbMessage.Append(((decimal)messageData.ActuationTime * 100).ToString("0000"));
            sbMessage.Append(MicropointXpBatchAccessTypeHelper.GetSpecificType(messageData.EntranceBatchAccess.Value));
            sbMessage.Append(MicropointXpBatchAccessTypeHelper.GetSpecificType(messageData.ExitBatchAccess.Value));
            sbMessage.Append("00"); //SAIDA AUXILIAR
            sbMessage.Append("00"); //EXIGE CONFIRMACAO DE SAIDA 00

            sbMessage.Append("00");

            // Two digits, e.g. 8 becomes "08"; a value of 100 or more would print three.
            sbMessage.Append(messageData.MaxDigitCount.ToString().PadLeft(2, '0'));
            sbMessage.Append(MicropointXpCheckerTypeHelper.GetSpecificType(messageData.Checker.Value));
            // Only Exit sends "01"; every other value sends "00".
            sbMessage.Append(messageData.EntranceDirectionType == EntranceDirectionTypeEnum.Exit ? "01" : "00");

            data = Util.ConvertStringToBCD(sbMessage.ToString());

            return data;
        }

        private string EncodeMessageData(AddFunctionData messageData)
        {
            // Layout: "02" and a 2-digit function code as BCD, 20 characters of plain text, then
            // one flag field built from eight bits.
            StringBuilder sbFunction = new StringBuilder();
            string hardwareMessage = string.Empty;

            // Numero
            sbFunction.Append("02");
            sbFunction.Append(messageData.Code.PadLeft(2, '0'));

            // Text is forced to exactly 20 characters, padded on the right or cut, and the
            // caller's Text is overwritten with the result.
            if (messageData.Text.Length < 20)
            {
                messageData.Text = messageData.Text.PadRight(20, ' ');
            }
            else if (messageData.Text.Length > 20)
            {
                messageData.Text = messageData.Text.Substring(0, 20);
            }

            // Numero + Texto
            hardwareMessage = Util.ConvertStringToBCD(sbFunction.ToString()) +
                StringUtil.RemoveAccents(messageData.Text);

            sbFunction.Clear();
            // Each Insert(0) pushes earlier bits right, so ActivateFunction ends up rightmost and
            // StoreAllowedRecords leftmost; CheckTimeSlot and StoreAllowedRecords are inverted, so
            // all flags false gives "10001000".
            sbFunction.Insert(0, (messageData.ActivateFunction) ? "1" : "0");
            sbFunction.Insert(0, (messageData.InquireCardList) ? "1" : "0");
            sbFunction.Insert(0, (messageData.RespectActuation) ? "1" : "0");
            sbFunction.Insert(0, (messageData.CheckTimeSlot) ? "0" : "1");
            sbFunction.Insert(0, (messageData.ProtectedFunction) ? "1" : "0");
            sbFunction.Insert(0, (messageData.AllowAccessThroughKeyboard) ? "1" : "0");
            sbFunction.Insert(0, (messageData.StoreBlockedRecords) ? "1" : "0");
            sbFunction.Insert(0, (messageData.StoreAllowedRecords) ? "0" : "1");

            // Funcao + Numero + Texto
            hardwareMessage = hardwareMessage + (Util.ConvertStringToBit(sbFunction.ToString())).ToString();

            return hardwareMessage;
        }

        private string EncodeMessageData(AddSystemMessageData messageData)
        {
            StringBuilder sbMessage = new StringBuilder();
            string hardwareMessage = string.Empty;

            // Numero
            sbMessage.Append("01");
            // The system-message code follows the "01" selector, and both are packed into BCD
            // together.
            sbMessage.Append(MicropointXpSystemMessageTypeHelper.GetSpecificType(messageData.Code));

            // Text is forced to 20 characters as in AddFunction, overwriting the caller's Text.
            if (messageData.Text.Length < 20)
            {
                messageData.Text = messageData.Text.PadRight(20, ' ');
            }
            else if (messageData.Text.Length > 20)
            {
                messageData.Text = messageData.Text.Substring(0, 20);
            }

            // Numero + Texto
            hardwareMessage = Util.ConvertStringToBCD(sbMessage.ToString()) + StringUtil.RemoveAccents(messageData.Text);

            // Particularidades
            hardwareMessage = hardwareMessage + Util.ConvertStringToBCD("00");

            // Payload: packed "01" and message code, 20 raw text characters, then a packed "00"
            // trailer.
            return hardwareMessage;
        }

        #endregion Encode

        #region Decode

        //byte 0:   E = 254 ->  Informacoes Armazenas no hardware
        //byte 1:   Endereco
        //byte 2:   Tipo
        //byte 3:   Numero
        //byte 4:   Quantidade de bytes de dados
        //byte 5-?: Dados
        //byte X:   Checksum
        //byte ?:   Caracter de finalizacao

        public BaseMessage DecodeMessage(string data)
        {
            // Returns at most one message per call; null means no complete, valid frame for this
            // address has been found yet, and further buffered frames surface only on later calls.
            BaseMessage message = null;
            object messageData = null;

            int dataStep = 0;
            int MsgControlCount = 0;
            int messageAddress = 0;

            // 0xFFFF marks type and number as not yet read.
            char type = (char)0xFFFF;
            char messageNumber = (char)0xFFFF;
            int lenData = 0;
            int checksum = 0;
            bool emptyBuffer = false;
            int consumed = 0;
            StringBuilder dataSum = new StringBuilder();

            // New data is added to whatever earlier calls left in the buffer.
            _buffer.Append(data);

            // Verifica se o buffer possui o caracter de finalizacao
            if (_buffer.ToString().IndexOf(MESSAGE_STOP) == -1)
            {
                // Nothing is scanned until a stop character is present somewhere in the buffer;
                // the data waits for the next call.
                return null;
            }

            // Faz um loop no buffer e procura uma mensagem valida fazendo o decode da mesma.
            // Se a mensagem inicia com o caracter E (254), o proximo bloco sera enquanto for diferente da finalizacao
            // caso contrário, deve fazer o somatorio ate chegar na quantidade de bytes da mensagem.
            // The first valid message ends the loop.
            for (int index = 0; index < _buffer.Length && message == null; index++)
            {
                // Verifica se o byte do checksum é igual a altencao, se for, ignora e somente depois do atencao que pode ser o checksum em si
                if (MsgControlCount == 2)
                {
                    // Both ATTENTION characters still go through the state machine, but the
                    // character after them is skipped, e.g. start, address, type, 0x01, 0x01, X
                    // drops X; if that character would be the last in the buffer, the scan stops.
                    if (index >= _buffer.Length - 1)
                    {
                        break;
                    }
                    index++;
                    MsgControlCount = 0;
                }

                // coloca no contador
                if (_buffer[index] == ATTENTION)
                {
                    MsgControlCount++;
                }
                else
                {
                    MsgControlCount = 0;
                }

                // Steps: 0 hunt for start, 1 address, 2 type, 3 number, 4 length, 5 payload, 6
                // checksum, 7 stop; any rejection returns to 0 and the hunt resumes at the next
                // character.
                switch (dataStep)
                {
                    // Procura o valor da constante
                    case 0:
                        if (_buffer[index] != MESSAGE_START)
                        {
                            continue;
                        }

                        // Atributos possíveis da estrutura da informaçãoarmazenada
                        messageAddress = 0;
                        // Reset for each frame so a rejected earlier frame leaves nothing behind;
                        // lenData and dataSum also decide later whether the buffer is cleared.
                        type = (char)0xFFFF;
                        messageNumber = (char)0xFFFF;
                        lenData = 0;
                        checksum = 0;
                        dataSum.Clear();

                        dataStep++;
                        break;
                    // Endereco
                    case 1:
                        var hBCD = _buffer[index].ToString();
                        // The running checksum is the XOR of every character from address through
                        // payload; the start character is not included.
                        checksum ^= (int)_buffer[index];

                        // The address character is unpacked from BCD and parsed, e.g. "07" gives
                        // 7, which passes only if the first hardware config has address 7; a
                        // non-numeric or foreign address goes back to hunting.
                        bool convertToInt = int.TryParse(Util.ConvertBCDToString(hBCD), out messageAddress);
                        if (!convertToInt)
                        {
                            dataStep = 0;
                        }
                        else if (messageAddress == _address)
                        {
                            dataStep++;
                        }
                        else
                        {
                            dataStep = 0;
                        }
                        break;
                    case 2:
                        type = _buffer[index];
                        checksum ^= (int)_buffer[index];
                        dataStep++;
                        break;
                    case 3:
                        messageNumber = _buffer[index];
                        checksum ^= (int)_buffer[index];
                        dataStep++;
                        break;
                    // Tamanho total dos dados
                    case 4:
                        lenData = (int)_buffer[index];
                        checksum ^= (int)_buffer[index];
                        // A zero length skips payload collection and goes straight to the
                        // checksum.
                        if (lenData == 0)
                        {
                            dataStep = 6;
                            break;
                        }
                        dataStep++;
                        break;
                    // Coleta de dados
                    case 5:
                        // Payload characters are taken by count, so a start or stop character
                        // inside the payload is kept as data.
                        dataSum.Append(_buffer[index]);
                        checksum ^= (int)_buffer[index];
                        if (dataSum.Length != lenData)
                        {
                            break;
                        }
                        dataStep++;
                        break;
                    // Validante do checksum
                    case 6:
                        // Only the low seven bits are compared, matching the encoder's cleared
                        // high bit.
                        if ((_buffer[index] & 0x7F) == (checksum & 0x7F))
                        {
                            dataStep++;
                        }
                        else
                        {
                            dataStep = 0;
                        }
                        break;
                    // Validacao
                    case 7:
                        // Se for o caracter stop, sera considerada uma mensagem valida
                        if (_buffer[index] == MESSAGE_STOP)
                        {
                            BaseMessage tempMessage = null;
                            try
                            {
                                // An unknown type character has no entry in the decode map: the
                                // lookup throws, the error is written to the console and the frame
                                // is dropped.
                                tempMessage = MessageFactory.Create(_decodeMessageTypeMapping[type]);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Erro ao decodificada mensagem do buffer: {0}", ex.Message);
                                dataStep = 0;
                                break;
                            }

                            // A software-controlled reply must carry the number of the last
                            // encoded software-controlled message, e.g. 131 after 130 and 131 were
                            // sent; a reply numbered 130 is dropped without error.
                            if (tempMessage.IsSoftwareControl == false || messageNumber == _messageNumber)
                            {
                                message = tempMessage;
                                message.Address = messageAddress;
                                message.Number = messageNumber;

                                messageData = message.Data;
                                // The payload decoder is chosen at run time by the message's data
                                // type; types without their own overload change nothing.
                                DecodeMessageData(messageData as dynamic, dataSum.ToString(), type);
                                emptyBuffer = true;
                                // End of this frame; the loop condition stops the scan now that
                                // message is set.
                                consumed = index + 1;
                            }
                        }
                        dataStep = 0;
                        break;
                    default:
                        break;
                }
            }

            // Once a message is decoded, the buffer is trimmed up to its end and what follows waits
            // for the next call.
            if (emptyBuffer)
            {
                // Removes everything up to and including this stop character, including junk or
                // rejected frames before it; later characters stay for the next call.
                _buffer.Remove(0, consumed);
            }
            // Limpa o buffer de comunicação caso algum erro ocorrido na validacao
            else if (dataSum.Length != lenData)
            {
                // Reached when the scan stopped after a length was read but before that many
                // payload characters arrived, e.g. length 5 with only 3 received clears the whole
                // buffer; other unfinished cases keep it for rescanning.
                _buffer.Clear();
            }

            return message;
        }

        /// <summary>
        /// Fallback for payload types without their own decoder; the message keeps its default
        /// data.
        /// </summary>
        private void DecodeMessageData(IMessageData messageData, string data, char type)
        {
        }

        private void DecodeMessageData(CollectRecordData messageData, string data, char type)
        {
            // Adds exactly one record per call; a parse failure still adds it, with the exception
            // in Error and later fields left unset.
            RecordVO newRecord = new RecordVO();

            try
            {
                int day = 0,
                    month = 0,
                    year = 0,
                    seconds = 0;

                // Digit layout after unpacking: block 0-1, code 2-17, day 18-19, month 20-21, year
                // 22-23, hour 24-25, minute 26-27, event 28-29, function 30-31, and seconds 32-33
                // only when 34 digits arrived.
                data = Util.ConvertBCDToString(data);
                messageData.BlockNumber = Convert.ToInt32(data.Substring(0, 2));
                newRecord.Code = data.Substring(2, 16);
                // An out-of-range day or month becomes 1; the day is not checked against the
                // month's length, so day 31 in a 30-day month makes the DateTime constructor throw
                // into the catch below.
                day = Convert.ToInt32(data.Substring(18, 2)) < 1
                   || Convert.ToInt32(data.Substring(18, 2)) > 31
                   ? 1 : Convert.ToInt32(data.Substring(18, 2));
                month = Convert.ToInt32(data.Substring(20, 2)) < 1
                    || Convert.ToInt32(data.Substring(20, 2)) > 12
                    ? 1 : Convert.ToInt32(data.Substring(20, 2));
                // The first two digits of the local clock's current year are joined with the two
                // record digits.
                year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(22, 2));
                var hour = Convert.ToInt32(data.Substring(24, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(24, 2));
                var min = Convert.ToInt32(data.Substring(26, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(26, 2));
                // Seconds come only from 34-digit payloads and stay 0 otherwise, or when the value
                // is over 59.
                if (data.Length == 34)
                {
                    var sec = Convert.ToInt32(data.Substring(32, 2));
                    if (sec <= 59)
                    {
                        seconds = sec;
                    }
                }
                newRecord.AccessDateTime = new DateTime(year, month, day, hour, min, seconds);
                newRecord.AccessEvent = MicropointXpAccessEventTypeHelper.GetGenericType(data.Substring(28, 2));
                newRecord.Function = data.Substring(30, 2);
                // Flags later reported by empty-record replies: intrusion sets intrusion and
                // clears actuation, actuation sets actuation, intrusion-solved clears both, and
                // other events leave them unchanged.
                if (newRecord.AccessEvent == AccessEventType.IntrusionDetected)
                {
                    intrusionDetected = true;
                    isActuated = false;
                }
                else if (newRecord.AccessEvent == AccessEventType.Actuation)
                {
                    isActuated = true;
                }
                else if (newRecord.AccessEvent == AccessEventType.IntrusionSolutionAndEquipmentLocked)
                {
                    intrusionDetected = false;
                    isActuated = false;
                }
            }
            catch (Exception ex)
            {
                newRecord.Error = ex;
            }

            messageData.Records.Add(newRecord);
        }

        private void DecodeMessageData(EmptyData messageData, string data, char type)
        {
            // Digits 0-1 "01" means records exist; digits 2-3 "00" means access mode and any other
            // value deactivated. Actuation and intrusion come from the flags last set by collected
            // records, not from this payload.
            data = Util.ConvertBCDToString(data);
            messageData.ExistsRecord = (data.Substring(0, 2) == "01") ? true : false;
            messageData.OperationModeType = ((data.Substring(2, 2) == "00") ? EquipmentModeTypeEnum.AccessMode : EquipmentModeTypeEnum.Deactivated);
            messageData.IsActuated = isActuated;
            messageData.IntrusionDetected = intrusionDetected;
        }

        private void DecodeMessageData(EndAccessData messageData, string data, char type)
        {
            // Layout: code 0-15, event 16-17, function 18-19, and a timestamp at 20-31 only when
            // exactly 32 digits arrived; otherwise the local current time is used.
            data = Util.ConvertBCDToString(data);
            messageData.Code = data.Substring(0, 16);
            messageData.EndAccessEventType = MicropointXpAccessEventTypeHelper.GetGenericType(data.Substring(16, 2));
            messageData.Function = data.Substring(18, 2);
            if (data.Length == 32)
            {
                var day = Convert.ToInt32(data.Substring(20, 2));
                var month = Convert.ToInt32(data.Substring(22, 2));
                var year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(24, 2));
                var hour = Convert.ToInt32(data.Substring(26, 2));
                var min = Convert.ToInt32(data.Substring(28, 2));
                var sec = Convert.ToInt32(data.Substring(30, 2));
                // Invalid fields go to 1 or 0, and the day is also checked against the month's
                // length, so day 31 in a 30-day month becomes 1 instead of throwing.
                if (day < 1 || day > 31) { day = 1; }
                if (month < 1 || month > 12) { month = 1; }
                if (day > DateTime.DaysInMonth(year, month)) { day = 1; }
                if (hour > 23) { hour = 0; }
                if (min > 59) { min = 0; }
                if (sec > 59) { sec = 0; }
                messageData.DateAndTime = new DateTime(year, month, day, hour, min, sec);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }

        private void DecodeMessageData(InquireAccessData messageData, string data, char type)
        {
            // Layout: code 0-15, inquiry type 16-17, direction 18-19, function 20-21, and a
            // timestamp at 22-33 only for exactly 34 digits, clamped as in end access.
            data = Util.ConvertBCDToString(data);
            messageData.Code = data.Substring(0, 16);
            messageData.AccessInquiryType = MicropointXpInquireAccessTypeHelper.GetGenericType(data.Substring(16, 2));
            messageData.AccessDirectionType = MicropointXpAccessDirectionTypeHelper.GetGenericType(data.Substring(18, 2));
            messageData.Function = data.Substring(20, 2);
            if (data.Length == 34)
            {
                var day = Convert.ToInt32(data.Substring(22, 2));
                var month = Convert.ToInt32(data.Substring(24, 2));
                var year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(26, 2));
                var hour = Convert.ToInt32(data.Substring(28, 2));
                var min = Convert.ToInt32(data.Substring(30, 2));
                var sec = Convert.ToInt32(data.Substring(32, 2));
                if (day < 1 || day > 31) { day = 1; }
                if (month < 1 || month > 12) { month = 1; }
                if (day > DateTime.DaysInMonth(year, month)) { day = 1; }
                if (hour > 23) { hour = 0; }
                if (min > 59) { min = 0; }
                if (sec > 59) { sec = 0; }
                messageData.DateAndTime = new DateTime(year, month, day, hour, min, sec);
            }
            else
            {
                messageData.DateAndTime = DateTime.Now;
            }
        }

        private void DecodeMessageData(StatusResponseData messageData, string data, char type)
        {
            // Needs at least 52 digits: four six-digit counters, two max-digit digits, date and
            // time at 26-37, five two-digit fields, then four firmware digits at 48-51; a shorter
            // payload makes Substring throw, and nothing here catches it.
            data = Util.ConvertBCDToString(data);
            messageData.RecordCount = Convert.ToInt32(data.Substring(0, 6));
            messageData.RecordBufferSize = Convert.ToInt32(data.Substring(6, 6));
            messageData.CredentialCount = Convert.ToInt32(data.Substring(12, 6));
            messageData.CredentialListSize = Convert.ToInt32(data.Substring(18, 6));
            messageData.MaxDigitCount = Convert.ToInt32(data.Substring(24, 2));

            int day = 0,
                month = 0,
                year = 0;

            // Day and month fall back to 1 and time fields to 0 when out of range; the day is not
            // checked against the month, so the DateTime constructor can throw here.
            day = Convert.ToInt32(data.Substring(26, 2)) < 1
               || Convert.ToInt32(data.Substring(26, 2)) > 31
               ? 1 : Convert.ToInt32(data.Substring(26, 2));
            month = Convert.ToInt32(data.Substring(28, 2)) < 1
                || Convert.ToInt32(data.Substring(28, 2)) > 12
                ? 1 : Convert.ToInt32(data.Substring(28, 2));
            year = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(30, 2));
            var hour = Convert.ToInt32(data.Substring(32, 2)) > 23 ? 0 : Convert.ToInt32(data.Substring(32, 2));
            var min = Convert.ToInt32(data.Substring(34, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(34, 2));
            var sec = Convert.ToInt32(data.Substring(36, 2)) > 59 ? 0 : Convert.ToInt32(data.Substring(36, 2));
            messageData.CurrentDateTime = new DateTime(year, month, day, hour, min, sec);

            messageData.Actuation = MicropointXpActuationTypeHelper.GetGenericType(data.Substring(38, 2));
            messageData.Checker = MicropointXpCheckerTypeHelper.GetGenericType(data.Substring(40, 2));
            // Only "01" counts as exit, activated or controlled; any other digits give the
            // opposite.
            messageData.EntranceDirectionType = data.Substring(42, 2) == "01" ? EntranceDirectionTypeEnum.Exit : EntranceDirectionTypeEnum.Entry;
            messageData.Activated = (data.Substring(44, 2) == "01") ? true : false;
            messageData.ControlledAccess = (data.Substring(46, 2) == "01") ? true : false;
            messageData.FirmwareVersion = data.Substring(48, 4);
        }


        private void DecodeMessageData(ResultData messageData, string data, char type)
        {
            // The raw type character sets the status because '`', 'a' and 'c' all map to Result;
            // any other character leaves Status unchanged.
            if (type == '`')
            {
                messageData.Status = ResultStatusType.Ok;
            }
            else if (type == 'a')
            {
                messageData.Status = ResultStatusType.Nok;
            }
            else if (type == 'c')
            {
                messageData.Status = ResultStatusType.Required;
            }
        }
        #endregion Decode
    }
}
