/*
 * Describes an access response for an authorizer. Instead of the single AccessResponseType used by
 * AccessResponseData, it holds a list of response types, plus a second direction and optional
 * additional information.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class AccessResponseForAuthorizerData : IMessageData
    {

        /// <summary>
        /// Not created here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<AccessResponseForAuthorizerType> AccessResponseForAuthorizerTypeList { get; set; }

        public BeepType BeepType { get; set; }

        public string MessageToDisplay { get; set; }

        public AccessDirectionType? AccessDirectionType { get; set; }

        public AccessDirectionType? AccessDirectionAuthorizerType { get; set; }

        public bool StoreCard { get; set; }

        public string Code { get; set; }

        public int TerminalNumber { get; set; }

        public ResponseAdditionalInformationType? ResponseAdditionalInformationType { get; set; }

        public int AdditionalInformationSize { get; set; }

        public string AdditionalInformationData { get; set; }
    }
}
