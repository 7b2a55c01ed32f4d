/*
 * Adds face messages to the Biopoint protocol used by the access controller. The constructor
 * registers the type characters for four outgoing face requests and one incoming face reply. The
 * EncodeMessageData overloads build each payload as a string of fixed-width fields and helper
 * codes, then convert it with Util.ConvertStringToBCD. The DecodeMessageData overloads go the
 * other way, converting with Util.ConvertBCDToString and slicing fixed positions into the data
 * object.
 */
using System;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Provider.AccessController;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class AccessControllerProtocol : BiopointProtocol
    {
        public AccessControllerProtocol(CommunicationConfig config) : base(config)
        {
            // The base constructor has already run, so these entries are added to the mappings it
            // set up.
            this._encodeMessageTypeMapping.Add(MessageType.RequestFace, (char)0x16);
            this._encodeMessageTypeMapping.Add(MessageType.RequestListFaces, (char)0x19);
            this._encodeMessageTypeMapping.Add(MessageType.InsertRemoveFace, (char)0x10);
            this._encodeMessageTypeMapping.Add(MessageType.RemoveAllFaces, (char)0x84);
            
            // Incoming messages of type 's' carry one face (FaceResponseData), the reply to a face or face-list request.
            this._decodeMessageTypeMapping.Add('s', MessageType.FaceResponse);
        }

        #region TX
        public override string EncodeMessageData(RequestFaceData messageData)
        {
            // PadLeft widens the code to 20 characters with leading zeros, so "123" becomes
            // seventeen zeros followed by 123; a code longer than 20 characters is not cut.
            String data = messageData.Code.PadLeft(20, '0');                                                                
            return Util.ConvertStringToBCD(data);
        }

        public override string EncodeMessageData(RequestListFacesData messageData)
        {
            // The payload is the credential-status code directly followed by the facial-status
            // code, with no separator.
            String data = AccessControllerCredentialStatusTypeHelper.GetSpecificType(messageData.CredencialStatusEnum) +                       
                          AccessControllerFacialStatusTypeHelper.GetSpecificType(messageData.FacialStatusEnum);                             
            return Util.ConvertStringToBCD(data);            
        }

        public override string EncodeMessageData(InsertRemoveFaceData messageData)
        {
            // Field order is action code, 20-character code, facial module code, then two fixed
            // "01" fields. For Insert only, the template length follows as an unpadded decimal
            // string (512 gives "512"), then the template itself.
            String data = AccessControllerActionTypeHelper.GetSpecificType(messageData.TypeActionEnum);                                        
            data += messageData.Code.PadLeft(20, '0');                                                                  
            data += AccessControllerFacialModuleTypeHelper.GetSpecificType(messageData.FacialModuleEnum);               
            data += "01";
            data += "01";
            if(messageData.TypeActionEnum == TypeActionEnum.Insert) {
                data += messageData.Template.Length;                                                                    
                data += messageData.Template;                                                                           
            }            
            return Util.ConvertStringToBCD(data);
        }

        public override string EncodeMessageData(RemoveAllFacesData messageData)
        {
            string data = AccessControllerRemoveTypeHelper.GetSpecificType(messageData.RemoveType);
            return Util.ConvertStringToBCD(data);
        }


        public override string EncodeMessageData(ConfirmAnswerToTheFaceData messageData)
        {
            return String.Empty;
        }
        #endregion

        #region RX
        /// <summary>
        /// Needs at least 30 characters after conversion, or Substring throws
        /// ArgumentOutOfRangeException. Characters 26 to 29 are skipped, and the template is
        /// everything from position 30 to the end.
        /// </summary>
        public override void DecodeMessageData(FaceResponseData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);
            // Codigo da face
            // Codigo ASCII do codigo da face, enviado com zeros a esquerda (todos os caracteres obrigatorios)
            messageData.Code = data.Substring(0, 20);
            messageData.ModuleType = AccessControllerFacialModuleTypeHelper.GetGenericType(data.Substring(20, 2));
            // Numero do pacote de template atual
            messageData.NumberOfThePacket = data.Substring(22, 2);
            // Numero total de pacotes de template que compoe a face
            messageData.TotalOfPackets = data.Substring(24, 2);
            // Template da Face (sem o TamTemplate do protocolo antigo)
            messageData.Template = data.Substring(30, (data.Length - 30));
        }

        /// <summary>
        /// Reads a fixed 64-character layout after conversion. Positions are: batch flag at 0, mode
        /// at 2, fingerprint flag at 4, 4-digit fingerprint count at 6, face flag at 10, 6-digit
        /// face count at 12, 6-digit face maximum at 18, then 40 filler characters. Shorter input
        /// throws ArgumentOutOfRangeException; non-digit counts throw FormatException.
        /// </summary>
        public override void DecodeMessageData(EmptyNewFormatData messageData, string data, char type)
        {
            data = Util.ConvertBCDToString(data);
            // Only "01" reads as true; every other pair of characters, not just "00", gives false.
            messageData.ExistsRecordsInBatch = data.Substring(0, 2) == "01" ? true : false;
            // Only "00" is Customer; every other value becomes Terminal.
            messageData.OperationModeType = data.Substring(2, 2) == "00" ? OperationModeTypeEnum.Customer : OperationModeTypeEnum.Terminal;
            messageData.ExistsFingerprint = data.Substring(4, 2) == "01" ? true : false;
            // Leading zeros are accepted, so "0042" parses as 42.
            messageData.FingerprintCount = Int32.Parse(data.Substring(6, 4));
            messageData.ExistsFace = data.Substring(10, 2) == "01" ? true : false;
            messageData.FaceCount = Int32.Parse(data.Substring(12, 6));
            messageData.FaceCountMax = Int32.Parse(data.Substring(18, 6));
            messageData.Filler = data.Substring(24, 40);
        }
        #endregion
    }}
