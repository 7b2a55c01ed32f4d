/*
 * Frames outgoing messages for the Micropoint S equipment and parses its replies from a character
 * stream. EncodeMessage builds a frame from a one-letter type code and a data string. Both are
 * picked at run time from the message's data type through dynamic overload dispatch. DecodeMessage
 * feeds text into a persistent buffer, runs a state machine that validates address and checksum,
 * then fills the created message's data through a second set of dynamic overloads. Per-address
 * function tables, the last sent actuation type and the last identified access code are kept
 * between calls and link otherwise separate messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
	/// <summary>
	/// One instance serves every address in its CommunicationConfig and holds mutable state
	/// (receive buffer, function tables, last code), so calls on one instance should not run
	/// concurrently.
	/// </summary>
	public class MicropointSProtocol : IHardwareProtocol
	{
		#region [ Constants                   ]

		/// <summary>
		/// STX and ETX delimit each frame; the decoder looks only for STX to start and checks ETX
		/// as the byte after the checksum.
		/// </summary>
		private const char MESSAGE_START = '\x02';
		private const char MESSAGE_STOP = '\x03';

		private const int NUMBER_OF_FUNCTIONS = 20;

		#endregion

        #region [ Private Members             ]
		
		/// <summary>
		/// Sent before STX on every outgoing frame; the decoder does not expect it and skips these
		/// characters while waiting for STX.
		/// </summary>
		private readonly char[] MESSAGE_PREAMBLE = {'U', 'U', '\x7F'};
		/// <summary>
		/// Received text that has not yet been consumed, kept across DecodeMessage calls so a frame
		/// split over several reads can still be parsed.
		/// </summary>
		private StringBuilder _buffer = new StringBuilder();
        private Dictionary<MessageType, string> _encodeMessageTypeMapping = new Dictionary<MessageType, string>();
        private Dictionary<string, MessageType> _decodeMessageTypeMapping = new Dictionary<string, MessageType>();
		/// <summary>
		/// Twenty FunctionVO entries per configured address; AddFunction messages update one entry
		/// but send its whole block of five, so earlier updates are resent.
		/// </summary>
		private Dictionary<int, FunctionVO[]> _funtionsContext = new Dictionary<int, FunctionVO[]>();
		private List<int>  _addresses;
        private ActuationTypeEnum _actuationType;
		/// <summary>
		/// Set when an access identification is decoded and read back, then cleared, when an
		/// end-of-access is decoded.
		/// </summary>
		private string _code = string.Empty;

		#endregion

		#region [ Constructors                ]

		/// <summary>
		/// Each configured address gets its own default function table, so an address missing from
		/// the config has no entry and later AddFunction encoding for it fails on the dictionary
		/// lookup.
		/// </summary>
		public MicropointSProtocol(CommunicationConfig config)
		{
			_addresses = config.HardwareConfigs.Select(p=> p.Address).ToList();
			_funtionsContext = new Dictionary<int, FunctionVO[]>();
			foreach (int address in _addresses)
			{
				var functions = new FunctionVO[NUMBER_OF_FUNCTIONS];

				#region [ // Inicialização da lista de funções ]

				// Functions are numbered 1 to 20 but stored at index i - 1; the default text is
				// exactly 20 characters, e.g. "**** FUNCAO  01 ****", and only function 1 gets
				// true for the next-to-last flag.
				for (int i = 1; i <= NUMBER_OF_FUNCTIONS; i++)
				{
					functions[i - 1] = new FunctionVO(i.ToString(), "**** FUNCAO  " + i.ToString().PadLeft(2, '0') + " ****", 
																	true,true,true,true,false,true,false,true,true,true,true,true,(i == 1),false);
				}

				#endregion

				_funtionsContext.Add(address, functions);
			}

			#region [ Mapeamento para codificação ]

            _encodeMessageTypeMapping.Add(MessageType.SetDateTimeDST, "C");
            _encodeMessageTypeMapping.Add(MessageType.InquireStatus, "H");
            _encodeMessageTypeMapping.Add(MessageType.RemoveAllCredential, "I");
            _encodeMessageTypeMapping.Add(MessageType.ActivateEquipment, "D");
            _encodeMessageTypeMapping.Add(MessageType.SetGeneralConfiguration, "K");
            _encodeMessageTypeMapping.Add(MessageType.AddListHeader, "L");
            _encodeMessageTypeMapping.Add(MessageType.RemoveCredential, "E");
            _encodeMessageTypeMapping.Add(MessageType.AccessResponse, "X");
            _encodeMessageTypeMapping.Add(MessageType.ConfirmEndAccess, "Y");
            _encodeMessageTypeMapping.Add(MessageType.ClearCredentialProgramming, "B");
            _encodeMessageTypeMapping.Add(MessageType.AddCredential, "F");
            // Shares the letter "C" with SetDateTimeDST; the two are told apart on the wire by
            // their data, which starts with "0" for the date and "1" for a collect block.
            _encodeMessageTypeMapping.Add(MessageType.ConfirmHistoryCollect, "C");

            #endregion

			#region [ Mapeamento para decodificação ]

            _decodeMessageTypeMapping.Add("c", MessageType.Error);
            _decodeMessageTypeMapping.Add("i", MessageType.AccessRefused);
            _decodeMessageTypeMapping.Add("b", MessageType.InquireStatusResponse);
            _decodeMessageTypeMapping.Add("r", MessageType.ResponseCommand);
            _decodeMessageTypeMapping.Add("p", MessageType.InquireAccessIDCode);
			// Both "p" and "s" decode to the same message type; the type letter is passed on so
			// the InquireAccessData overload can tell whether a password is included.
			_decodeMessageTypeMapping.Add("s", MessageType.InquireAccessIDCode);
			_decodeMessageTypeMapping.Add("f", MessageType.CollectRecord);

            #endregion
        }

        #endregion

        #region [ IHardwareProtocol Members   ]

		/// <summary>
		/// Frame layout is preamble, STX, three-digit address, type letter, one length character,
		/// data, checksum, ETX. For an InquireStatus to address 5 this gives "005", "H", char 1 and
		/// "4" before the checksum.
		/// </summary>
		public string EncodeMessage(BaseMessage message)
		{
            string messageType = EncodeMessageType(message);

            string messageData = EncodeMessageData(message.Address, (dynamic) message.Data);

			StringBuilder messageString = new StringBuilder();
			// Addresses are zero-padded to three digits, e.g. 5 becomes "005"; an address above
			// 999 would give four digits.
			messageString.Append(message.Address.ToString().PadLeft(3, '0'));
            messageString.Append(messageType);
            // The length is sent as a single character whose code equals the data length, so data
            // longer than one character's range cannot be described by it.
            messageString.Append((char)messageData.Length);
            messageString.Append(messageData);
			// The checksum is computed over address, type, length and data only, because the STX
			// and preamble are inserted afterwards.
			messageString.Append(Util.CalculateChecksum(messageString.ToString()));
			messageString.Append(MESSAGE_STOP);
			// Inserting at position 0 twice puts the preamble before STX, since the second insert
			// goes in front of the first.
			messageString.Insert(0, MESSAGE_START);
			messageString.Insert(0, MESSAGE_PREAMBLE);

			return messageString.ToString();
		}

		#region [ EncodeMessageType           ]
		
		/// <summary>
		/// Message types with a fixed letter come from the table; all others fall through to the
		/// overload matching the runtime type of the message data.
		/// </summary>
		private string EncodeMessageType(BaseMessage message)
		{
            if (_encodeMessageTypeMapping.ContainsKey(message.Type))
            {
				return _encodeMessageTypeMapping[message.Type];
            }
            // The dynamic call binds at run time to the PollData overload when Data is a PollData.
            return EncodeMessageType((dynamic) message.Data);
		}
		/// <summary>
		/// Poll letters depend on the requested default message; a DefaultMessage value outside the
		/// four cases yields an empty type string.
		/// </summary>
		private string EncodeMessageType(PollData messageData)
		{
			string messageType = string.Empty;

			switch (messageData.DefaultMessage)
			{
				case DefaultMessageType.RequestPolling:
					messageType = "O";
					break;

				case DefaultMessageType.Renumber:
					messageType = "P";
					break;

				case DefaultMessageType.RequestEmptyResponse:
					messageType = "Q";
					break;

				case DefaultMessageType.StopPolling:
					messageType = "R";
					break;
			}
			return messageType;
		}
        #endregion

		#region [ EncodeMessageData           ]
        // Redireciona para o método por passagem de classe em tipo real  
		private string EncodeMessageData(int address, IMessageData messageData)
		{
            // Catch-all chosen by the dynamic dispatch for data types without a dedicated
            // overload, giving a frame with length character 0 and no data.
            return string.Empty;
		}
		/// <summary>
		/// Date is sent after a leading "0" as day, month, two-digit year, hour, minute, second,
		/// e.g. 3 Feb 2024 14:05:09 becomes "0030224140509".
		/// </summary>
		private string EncodeMessageData(int address, SetDateTimeDSTData messageData)
        {
            return "0" + messageData.CurrentDate.ToString("ddMMyyHHmmss");
		}
		private string EncodeMessageData(int address, InquireStatusData data)
		{
			return "4";
		}
		/// <summary>
		/// First digit is 1 when activated, second is 0 for controlled access and 1 otherwise, e.g.
		/// activated and free gives "11".
		/// </summary>
		private string EncodeMessageData(int address, ActivateOrDeactivateEquipmentData messageData)
		{
            string encodedData = string.Empty;

            if (messageData.Activated)
                encodedData = messageData.ControlledAccess ? "10" : "11";
            else
                encodedData = messageData.ControlledAccess ? "00" : "01";

            return encodedData;
		}
		/// <summary>
		/// Builds a fixed sequence: "03", two-digit max digit count, checker code, version flag,
		/// direction flag, actuation code, four-digit client code, reader count, password digit and
		/// 18 zeros.
		/// </summary>
		private string EncodeMessageData(int address, SetGeneralConfigData messageData)
        {
            var sb = new StringBuilder();
            // Remembered so that status replies can report the actuation last configured, because
            // the status decoder discards the value the device sends.
            _actuationType = messageData.Actuation.Value;

			sb.Append("0");
			sb.Append("3");
			sb.Append(messageData.MaxDigitCount.ToString().PadLeft(2, '0'));
			sb.Append(MicropointSCheckerTypeHelper.GetSpecificType(messageData.Checker.Value));
			sb.Append(messageData.CredentialVersionEnabled ? "1" : "0");
			sb.Append((messageData.EntranceDirectionType == EntranceDirectionTypeEnum.Entrance) ? "1" : "0");
			sb.Append(MicropointSActuationTypeHelper.GetSpecificType(messageData.Actuation.Value));
			sb.Append(messageData.ClientCode.ToString().PadLeft(4, '0'));
			sb.Append(messageData.ReaderCount.ToString());
			// The digit is inverted relative to the flag: "1" when no password is required, "2"
			// when one is.
			sb.Append((!messageData.PasswordRequired) ? "1" : "2");
			sb.Append(string.Empty.PadLeft(18, '0'));						
			
            return sb.ToString();
		}
		/// <summary>
		/// Header layout is "13", version flag, "0", password flag, "00", the funnel list number,
		/// then either the funnel password number or "?", the access flag and "????".
		/// </summary>
		private string EncodeMessageData(int address, AddListHeaderData messageData)
        { 
            var data      = new StringBuilder();
            var injection = string.Empty;
            
			data.Append("1");
			data.Append("3");
			data.Append(messageData.ListVersion ? "1" : "0");
			data.Append("0");
			data.Append(messageData.ListPassword ? "1" : "0");
			data.Append("00");
			// The enum is appended as its integer value, so a value above 9 adds more than one
			// digit and shifts every later field.
			data.Append((int)messageData.FunnelList);

			if (messageData.ListPassword)
			{
				data.Append((int)messageData.FunnelPassword);
			}
			else
			{
				data.Append("?");
			}
			data.Append(messageData.AccessGranted ? "1" : "0");
			data.Append("????");

			return data.ToString();
		}
		/// <summary>
		/// The code is left-padded with zeros to DigitCount after a leading "3", e.g. code "42"
		/// with 6 digits gives "3000042".
		/// </summary>
		private string EncodeMessageData(int address, RemoveCredentialData messageData)
		{
			return "3" + messageData.Code.PadLeft(messageData.DigitCount, '0');
		}
        private string EncodeMessageData(int address, ClearCredentialProgrammingData messageData)
        {
            return "0";
        }
		/// <summary>
		/// Result digit is "0" when refused, "1" when allowed for entrance, and for an allowed exit
		/// "2" only when the card is to be stored.
		/// </summary>
		private string EncodeMessageData(int address, AccessResponseData messageData)
        {
            string data;

            if (messageData.AccessResponseType == AccessResponseType.Allowed)
            {
                if (messageData.AccessDirectionType.Value == AccessDirectionType.Entrance)
                {
                    data = "1";
                }
                else
                {
                    data = (messageData.StoreCard ? "2" : "1");
                }
            }
            else
            {
                data = "0";
            }                 
	            
			// The display text is written back into messageData formatted to NUMBER_OF_FUNCTIONS
			// (20) with spaces on the right, and accents are removed only in the copy appended to
			// the frame.
			messageData.MessageToDisplay = StringUtil.FormattingMessageToDisplay(messageData.MessageToDisplay, NUMBER_OF_FUNCTIONS, ' ', PadSideType.Right);
            data += StringUtil.RemoveAccents(messageData.MessageToDisplay);

            return data;
        }
		private string EncodeMessageData(int address, ConfirmEndAccessData messageData)
		{
			return "6";
		}
		/// <summary>
		/// Result is "2", a flag character sp, a status character cp, "????", the zero-padded code
		/// and then the optional version and password fields.
		/// </summary>
		private string EncodeMessageData(int address, AddCredentialData messageData)
		{
			var data = new StringBuilder();
			var injection = string.Empty;
			var sp = 64;
			var cp = 64;

			// cp starts at 64 ('@') and becomes 65 ('A') when ListStatus is set.
			data.Append(Convert.ToChar((messageData.ListStatus) ? cp += 1 : cp));
			data.Append("????");
			data.Append(messageData.Code.PadLeft(messageData.DigitCount, '0'));

			if (messageData.ListVersion)
			{
				if (messageData.Version != null)
				{
					data.Append(messageData.Version);
					sp += 16;
				}
				else
				{
					data.Append("?");
				}
			}
			if (messageData.ListPassword)
			{
				if (!string.IsNullOrEmpty(messageData.Password))
				{
					data.Append(messageData.Password);
					sp += 4;
				}
				else
				{
					data.Append("????");
				}
			}
			// sp encodes which optional fields carry real values: 64 plus 16 for a version and 4
			// for a password, e.g. both present gives 84 ('T'), neither gives '@'. It is inserted
			// after the body so the additions are known.
			data.Insert(0, Convert.ToChar(sp));
			data.Insert(0, "2");
			return data.ToString();
		}
		/// <summary>
		/// BlockNumber is appended after "1" with no padding, so its width is its number of digits.
		/// </summary>
		private string EncodeMessageData(int address, ConfirmCollectRecordData messageData)
		{
			return "1" + messageData.BlockNumber;
		}
		/// <summary>
		/// Updates one function and then encodes the whole block of five containing it, each as
		/// three encoded flag groups and a 20-character text.
		/// </summary>
		private string EncodeMessageData(int address, AddFunctionData messageData)
		{
			var sb1       = new StringBuilder();
			var sb2       = new StringBuilder();
			var injection = string.Empty;

			var length      = 0;
			// Code must parse as an integer, otherwise Convert throws before any encoding.
			var functionNum = Convert.ToInt32(messageData.Code);

			/*
							block 	funcao 
					01-05	= 	1	  	1-5
					06-10	= 	2	  	6-10
					11-15	=	3	    11-15
					16-20	=	4  	    16-20
							 */

			int min = 0;
			// For a number outside 1 to 20, min and max stay 0 and part stays empty, so the loop
			// does not run and an empty string is returned.
			int max = 0;
			string part = string.Empty;

			if (functionNum >= 1 && functionNum <= 5)
			{
				part = "1";
				min = 1;
				max = 5;
			}
			else if (functionNum >= 6 && functionNum <= 10)
			{
				part = "2";
				min = 6;
				max = 10;
			}
			else if (functionNum >= 11 && functionNum <= 15)
			{
				part = "3";
				min = 11;
				max = 15;
			}
			else if (functionNum >= 16 && functionNum <= 20)
			{
				part = "4";
				min = 16;
				max = 20;
			}
			
			// Entries come from the per-address table, so changes made here persist for later
			// frames to the same address.
			var functions = _funtionsContext[address];

			for (int fn = min; fn <= max; fn++)	// Percorre as funções
			{
				FunctionVO function = functions[fn - 1];

				#region [ Atualiza dados do update ]
				
				// Only the requested function receives the new settings; the other four of the
				// block are sent with their stored values.
				if(fn == functionNum)
					UpdateFunction(function,messageData);
				
				#endregion

				#region [// Etapa Final]

				// Insertions at position 0 reverse the order, giving "01" followed by Activate,
				// Keyboard, Protected, InquireCardList, RespectActuation and StoreBlocked: eight
				// digits.
				sb1.Insert(0, (function.StoreBlockedRecords)		? "1" : "0");
				sb1.Insert(0, (function.RespectActuation)			? "1" : "0");
				sb1.Insert(0, (function.InquireCardList)			? "1" : "0");
				sb1.Insert(0, (function.ProtectedFunction)			? "1" : "0");
				sb1.Insert(0, (function.AllowAccessThroughKeyboard) ? "1" : "0");
				sb1.Insert(0, (function.ActivateFunction)			? "1" : "0");
				sb1.Insert(0, "01");

				// Each eight-digit group is passed to Util.ConvertStringToBit and its result
				// appended, one per group.
				sb2.Append(Util.ConvertStringToBit(sb1.ToString()));

				sb1.Clear();

				// Gives "010" followed by CheckVersion, CheckMessage, CheckPassword, CheckTimeSlot
				// and CheckInquireAccess.
				sb1.Insert(0, (function.CheckInquireAccess) ? "1" : "0");
				sb1.Insert(0, (function.CheckTimeSlot)		? "1" : "0");
				sb1.Insert(0, (function.CheckPassword)		? "1" : "0");
				sb1.Insert(0, (function.CheckMessage)		? "1" : "0");
				sb1.Insert(0, (function.CheckVersion)		? "1" : "0");
				sb1.Insert(0, "010");

				sb2.Append(Util.ConvertStringToBit(sb1.ToString()));

				sb1.Clear();

				// Gives "01000" followed by StoreAllowed, Callback and Permanent.
				sb1.Insert(0, (function.PermanentFunction)  ? "1" : "0");
				sb1.Insert(0, (function.CallbackFunction)   ? "1" : "0");
				sb1.Insert(0, (function.StoreAllowedRecords)? "1" : "0");
				sb1.Insert(0, "01000");

				sb2.Append(Util.ConvertStringToBit(sb1.ToString()));

				sb1.Clear();

				// Text shorter than 20 is space-padded and longer is cut to 20, both written back
				// to the stored function; an empty text stays empty and adds nothing.
				length = function.Text.Length;

				if (length > 0 && length < NUMBER_OF_FUNCTIONS)
				{
					function.Text = function.Text.PadRight(NUMBER_OF_FUNCTIONS, ' ');
				}
				else if (length > NUMBER_OF_FUNCTIONS)
				{
					function.Text = function.Text.Substring(0, NUMBER_OF_FUNCTIONS);
				}
				sb2.Append(function.Text);

				#endregion
			}

			injection = sb2.ToString();

			return part + injection;
		}
        #endregion

		#region [ DecodeMessage               ]
		
		/// <summary>
		/// Returns at most one message per call and null when no complete accepted frame is in the
		/// buffer; later frames stay buffered for the next call.
		/// </summary>
		public BaseMessage DecodeMessage(string data)
        {
			// The scan restarts from buffer position 0 on every call, so unconsumed text is
			// examined again together with the new data.
			_buffer.Append(data);

            BaseMessage result = null;
            dynamic messageData = null;

			int state = 0;
			int checksum = 0;

			string address = string.Empty;
            string type = String.Empty;
			int length = 0;
            int addressNumber = 0;

            int removeFromIndex = 0;

            StringBuilder value = new StringBuilder();

            try
            {
                // States run STX, address, type, length, data, checksum, ETX; a failed check
                // returns to state 0, which looks for the next STX from the following character.
                for (int i = 0; i < _buffer.Length && result == null; i++)
                {
                    switch (state)
                    {
                        #region [ message start identifier ]

                        // Per-frame fields are reset only here, so each STX starts a fresh frame.
                        case 0:
                            if (_buffer[i] == MESSAGE_START)
                            {
                                checksum = 0;

                                address = string.Empty;
                                type = string.Empty;
                                length = 0;
                                addressNumber = 0;

                                value.Clear();

                                state++;
                            }
                            break;
                        #endregion

                        #region [ destinattion  ]

                        case 1:
                            address += _buffer[i].ToString();

                            // The checksum is the XOR of address, type, length and data
                            // characters, compared in state 5 with the character's code.
                            checksum ^= _buffer[i];

                            // Three characters must parse as a number in the configured address
                            // list; e.g. "007" with address 7 configured continues, "00A" or an
                            // unknown address drops the frame.
                            if (address.Length == 3)
                            {
                                if (Int32.TryParse(address, out addressNumber))
                                {
                                    if (_addresses.Contains(addressNumber))
                                    {
                                        state++;
                                    }
                                    else
                                    {
                                        state = 0;
                                    }
                                }
                                else
                                {
                                    state = 0;
                                }
                            }
                            break;
                        #endregion

                        #region [ message type  ]

                        case 2:
                            type = _buffer[i].ToString();	// Armazena o Tipo 

                            checksum ^= _buffer[i];

                            state++;
                            break;

                        #endregion

                        #region [ message length  ]

                        case 3:
                            length = _buffer[i];

                            checksum ^= _buffer[i];

                            // A zero length skips the data state and goes straight to the
                            // checksum.
                            if (length == 0)
                            {
                                state = 5;
                            }
                            else
                            {
                                state++;
                            }
                            break;
                        #endregion

                        #region [ message data  ]

                        case 4:
                            value.Append(_buffer[i]);

                            checksum ^= _buffer[i];

                            // Data is collected until it reaches the length taken from the length
                            // character.
                            if (value.Length == length)   // Valida Tamanho da proxima string
                            {
                                state++;
                            }
                            break;

                        #endregion

                        #region [ verify checksum ]

                        case 5:
                            // A mismatch discards the frame; parsing then waits for the next STX.
                            if (_buffer[i] == checksum)
                            {
                                state++;
                            }
                            else
                            {
                                state = 0;
                            }
                            break;

                        #endregion

                        #region [ message end identifier ]

                        case 6:

                            // The index is recorded whether or not this character is ETX, so any
                            // frame reaching this state is removed from the buffer.
                            removeFromIndex = i;
                            // A frame of a type with no decode mapping is passed over.
                            if (_buffer[i] == MESSAGE_STOP && _decodeMessageTypeMapping.ContainsKey(type))
                            {
                                result = MessageFactory.Create(_decodeMessageTypeMapping[type]);
                                result.Address = addressNumber;
                                // Received frames carry no message number here, so it is set to
                                // the null character.
                                result.Number = '\0';
                                messageData = result.Data;
                                DecodeMessageData(messageData, value.ToString(), type);
                            }
                            state = 0;
                            break;
                            #endregion
                    }
                }
            }
            finally
            {
                // Text is removed only up to the last frame that reached the ETX state; without
                // one the buffer is kept whole, including on exception.
                if (removeFromIndex > 0 && removeFromIndex < _buffer.Length)
                {
                    _buffer.Remove(0, removeFromIndex + 1);
                }
            }

            return result;
        }

        #region [ DecodeMessageData           ]

        private void DecodeMessageData(IMessageData messageData, string data, string type)
        {
        }
		/// <summary>
		/// Fields are read in fixed widths from position 2, with each Util.Read advancing index.
		/// </summary>
		private void DecodeMessageData(StatusResponseData messageData, string data, string type)
		{
			int index = 2;

			int day     = Util.Read<int>(data, 2, ref index);
			int month   = Util.Read<int>(data, 2, ref index);
			int year    = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2)) * 100 + Util.Read<int>(data, 2, ref index); // two digits sent; the century from the local clock, as for records
			int hour    = Util.Read<int>(data, 2, ref index);
			int minutes = Util.Read<int>(data, 2, ref index);
			int seconds = Util.Read<int>(data, 2, ref index);

			#region [ // Validações de datetime]

			// Out-of-range day, month, hour and minute are replaced by 1, 1, 0 and 0; seconds are
			// used as read.
			if (day < 1 || day > 31)
			{
				day = 1;
			}
			if (month < 1 || month > 12)
			{
				month = 1;
			}
			if (hour > 23)
			{
				hour = 0;
			}
			if (minutes > 59)
			{
				minutes = 0;
			}

			#endregion


			messageData.CurrentDateTime = new DateTime(year, month, day, hour, minutes, seconds);

			messageData.RecordCount = Util.Read<int>(data, 5, ref index);
			messageData.MaxDigitCount = Util.Read<int>(data, 2, ref index);

			messageData.CredentialVersionEnabled = Util.Read<bool>(data, 1, ref index);
			messageData.Checker = Util.Read<CheckerTypeEnum>(data, 1, ref index);

			messageData.EntranceDirectionType = Util.Read<EntranceDirectionTypeEnum>(data, 1, ref index);

			messageData.ReaderCount = Util.Read<int>(data, 1, ref index);

			Util.Read<int>(data, 1, ref index); // Actuation ignorado devido ao fato do equipamento não utiliza-lo.
			// Before any SetGeneralConfigData has been encoded this is the enum's default value.
			messageData.Actuation = _actuationType;

			messageData.LastDay = Util.Read<int>(data, 2, ref index);
			messageData.MemoryPercent = Util.Read<int>(data, 3, ref index);

			#region [ // Datetime de inicio da falha ]

			int startOfLastFaultDay = Util.Read<int>(data, 2, ref index);
			if (startOfLastFaultDay > 31 || startOfLastFaultDay < 1)
			{
				startOfLastFaultDay = 1;
			}
			int startOfLastFaultHour = Util.Read<int>(data, 2, ref index);
			if (startOfLastFaultHour > 23)
			{
				startOfLastFaultHour = 0;
			}
			int startOfLastFaultMinute = Util.Read<int>(data, 2, ref index);
			if (startOfLastFaultMinute > 59)
			{
				startOfLastFaultMinute = 0;
			}

			int durationOfLastFaultHour = Util.Read<int>(data, 2, ref index);
			if (durationOfLastFaultHour > 23)
			{
				durationOfLastFaultHour = 0;
			}
			int durationOfLastFaultMinute = Util.Read<int>(data, 2, ref index);
			if (durationOfLastFaultMinute > 59)
			{
				durationOfLastFaultMinute = 0;
			}

			// Only day, hour and minute of the fault start and hour and minute of its duration
			// come from the device; the other parts come from Constants.DefaultDateTime.
			messageData.StartOfLastFault = new DateTime(Constants.DefaultDateTime.Year, Constants.DefaultDateTime.Month, startOfLastFaultDay, startOfLastFaultHour, startOfLastFaultMinute, Constants.DefaultDateTime.Millisecond);
			messageData.DurationOfLastFault = new DateTime(Constants.DefaultDateTime.Year, Constants.DefaultDateTime.Month, Constants.DefaultDateTime.Day, durationOfLastFaultHour, durationOfLastFaultMinute, Constants.DefaultDateTime.Millisecond);

			#endregion


			messageData.ConditionAC = Util.Read<bool>(data, 1, ref index);
			messageData.Activated = Util.Read<bool>(data, 1, ref index);

			messageData.StatusListType = Util.Read<ListStatusEnum>(data, 1, ref index);

			messageData.FirmwareVersion = Util.Read<string>(data, 2, ref index);
			messageData.CurrentFunction = Util.Read<int>(data, 2, ref index);
		}
		/// <summary>
		/// Any exception while parsing is stored on the record, and the record is added anyway with
		/// whatever fields were set before the failure.
		/// </summary>
		private void DecodeMessageData(CollectRecordData messageData, string data, string type)
		{
			RecordVO record = new RecordVO();
			try
			{
				// Layout used: block number at 1, day at 3, month at 5, year at 7, 15-character
				// code at 9, hour at 24, minute at 25, flags at 26 and function at 27.
				messageData.BlockNumber = Convert.ToInt32(data.Substring(1, 1));

				#region [ Datetime ]

				int day     = Convert.ToInt32(data.Substring(3, 2));
				int month   = Convert.ToInt32(data.Substring(5, 2));
				int year    = Convert.ToInt32(DateTime.Now.ToString("yyyy").Substring(0, 2) + data.Substring(7, 2));
				// Hour, minute and function are sent as characters offset by 33, e.g. '/' (47)
				// gives 14.
				int hour    = data[24] - 33;
				int minutes = data[25] - 33;

				#region[// Validação de datetime]

				if (day < 1 || day > 31)
				{
					day = 1;
				}
				if (month < 1 || month > 12)
				{
					month = 1;
				}
				if (hour < 0 || hour > 23)
				{
					hour = 0;
				}
				if (minutes < 0 || minutes > 59)
				{
					minutes = 0;
				}

				#endregion

				#endregion

				#region [ id verification ]

				// A cleared bit means yes: bit 1 clear means access allowed, bit 2 clear means the
				// card was stored, bit 4 clear means original rather than copy.
				bool inquireAccessLiberate = (data[26] & 1) == 0;
				bool storeAccessedCard = (data[26] & 2) == 0;
				bool original = (data[26] & 4) == 0;

				#endregion

				#region [ record composition ]
				record.Code = data.Substring(9, 15);
                record.AccessDateTime = new DateTime(year, month, day, hour, minutes, 0);
                record.AccessInquiry = inquireAccessLiberate ? AccessInquiryType.Allowed : AccessInquiryType.Refused;
				record.Function = (data[27] - 33).ToString();
                record.AccessEvent = storeAccessedCard ? (original ? AccessEventType.OpenedWithCardOrigin : AccessEventType.OpenedWithCardCopy) : (original ? AccessEventType.RefusedWithCardOrigin : AccessEventType.RefusedWithCardCopy);
				#endregion
			}
			catch (Exception ex)
			{
				record.Error = ex;
			}

			messageData.Records.Add(record);
		}
		/// <summary>
		/// Only bits 0x01, 0x02, 0x04, 0x08 and 0x20 of the first data character are used; bit 0x02
		/// is inverted, so it being clear means the access completed.
		/// </summary>
		private void DecodeMessageData(EmptyData messageData, string data, string type)
        {
			char statusByte = data[0];

			bool isActuated = (statusByte & 0x01) != 0;
			bool accessCompleted = (statusByte & 0x02) == 0;
			bool hasAccessMemory = (statusByte & 0x04) != 0;
			bool isLocked = (statusByte & 0x08) != 0;
            bool relayStatus = (statusByte & 0x20) != 0;

            messageData.OperationModeType = isLocked? EquipmentModeTypeEnum.Controlled : EquipmentModeTypeEnum.Free;
            messageData.ExistsRecord = hasAccessMemory;
            messageData.IsActuated = isActuated;
            messageData.RelayStatus = relayStatus;
            messageData.AccessCompleted = accessCompleted;
        }
        /// <summary>
        /// Completes the access started by the last decoded identification, reusing its saved code
        /// and then clearing it.
        /// </summary>
        private void DecodeMessageData(EndAccessData messageData, string data, string type)
		{
			char receivedEndAccess = data[0];

			// Values other than 0, 1 and 2 leave the event type as created.
			if (receivedEndAccess == 0x00) 
                messageData.EndAccessEventType = AccessEventType.Closed;
			else if (receivedEndAccess == 0x01)
                messageData.EndAccessEventType = AccessEventType.End;
			else if (receivedEndAccess == 0x02)
                messageData.EndAccessEventType = AccessEventType.Timeout;

			messageData.Code = _code;
			messageData.DateAndTime = DateTime.Now;

			_code = string.Empty;
		}
		/// <summary>
		/// Function and direction come from the first two characters; the rest is split by type
		/// letter into code, version and, for "s", a password.
		/// </summary>
		private void DecodeMessageData(InquireAccessData messageData, string data, string type)
		{
			char statusByte = data[0];

			// Here too cleared bits mean yes: 0x10 clear is allowed, 0x08 clear is entrance.
			bool isAllowed  = (statusByte & 0x10) == 0;
			bool isEntrance = (statusByte & 0x08) == 0; 

            messageData.AccessInquiryType   = isAllowed? AccessInquiryType.Allowed : AccessInquiryType.Refused;
			messageData.AccessDirectionType = isEntrance? AccessDirectionType.Entrance : AccessDirectionType.Exit;
			// The function character is offset by 64, so 'A' gives function 1.
			messageData.Function = (data[1] - 64).ToString();
			
			// With a 12-character payload the code is chars 2 to 6, the version char 7 and the
			// password chars 8 to 11.
			if (type == "s") //s == Identificação, Senha
			{
				messageData.Code = data.Substring(2, data.Length - 7);
				messageData.Password = data.Substring(data.Length - 4, 4);
				messageData.Version = data.Substring(data.Length - 5, 1);
			}
			else //p == Identificação
			{
				// The code runs from char 2 to the next to last, and the last character is the
				// version.
				messageData.Code = data.Substring(2, data.Length - 3);
				messageData.Version = data.Substring(data.Length - 1, 1);
			}

			// The time is the local clock at decoding, not a value sent by the device.
			messageData.DateAndTime = DateTime.Now;

			_code = messageData.Code;
		}
		/// <summary>
		/// Only the first character counts: "1" is success and anything else is failure.
		/// </summary>
		private void DecodeMessageData(ResultData messageData, string data, string type)
		{
            messageData.Status = data.Substring(0, 1) == "1" 
                                    ? ResultStatusType.Success 
                                    : ResultStatusType.Fail;
		}

		#endregion

		#endregion

		#endregion

		#region [ Private Methods             ]
		
		/// <summary>
		/// Copies every setting onto the stored function, and strips accents from the text before
		/// it is later padded or cut to 20 characters.
		/// </summary>
		private void UpdateFunction(FunctionVO function, AddFunctionData messageData)
		{
			function.ActivateFunction           = messageData.ActivateFunction;
			function.AllowAccessThroughKeyboard = messageData.AllowAccessThroughKeyboard;
			function.ProtectedFunction          = messageData.ProtectedFunction;
			function.InquireCardList            = messageData.InquireCardList;
			function.RespectActuation           = messageData.RespectActuation;
			function.StoreBlockedRecords        = messageData.StoreBlockedRecords;
			function.CheckVersion               = messageData.CheckVersion;
			function.CheckMessage               = messageData.CheckMessage;
			function.CheckPassword              = messageData.CheckPassword;
			function.CheckTimeSlot              = messageData.CheckTimeSlot;
			function.CheckInquireAccess         = messageData.CheckInquireAccess;
			function.StoreAllowedRecords        = messageData.StoreAllowedRecords;
			function.CallbackFunction           = messageData.CallbackFunction;
			function.PermanentFunction            = messageData.PermanentFunction;
			function.Text                       = StringUtil.RemoveAccents(messageData.Text);
		}
        #endregion
	}
}
