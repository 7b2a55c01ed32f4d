/*
 * Converts MessageType values to fixed Portuguese display labels and back, through a hand-written
 * enum-to-label table and a reverse table derived from it on first use of the class. Neither table
 * changes afterwards, so calls need no order.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace ConfigBrivevan
{
    public class RequestMessageTypeNameHelper
    {
        private static readonly Dictionary<MessageType, string> _genericMapping = new Dictionary<MessageType, string>()
        {
            { MessageType.CLEAR_ALL, "Limpa todas as programações" },
            { MessageType.CLEAR_COMMAND, "Limpa programação de comandos" },
            { MessageType.CLEAR_CARD, "Limpa programação de cartões" },
            { MessageType.CLEAR_DIGITAL, "Limpa programação de digital" },
            { MessageType.CLEAR_FUNCTION, "Limpa programação de funções" },
            { MessageType.CLEAR_SUPERVISOR, "Limpa programação de supervisor" },
            { MessageType.CLEAR_SYSMSG, "Limpa programação de msg de sistema" },
            { MessageType.CLEAR_USERMSG, "Limpa programação de msg de usuário" },
            { MessageType.DATETIME, "Data/hora" },
            { MessageType.CONFIG, "Configuração" },
            { MessageType.ADD_CARDLIST, "Inclui cartão na lista" },
            { MessageType.DEL_CARDLIST, "Exclui cartão na lista" },
            { MessageType.SEND_TEMPLATE, "Envia template" },
            { MessageType.SEND_FW_TERMINAL, "Envia firmware terminal" },
            { MessageType.RESP_FW_TERMINAL, "Resposta envia firmware terminal" },
            { MessageType.DEL_FINGERPRINT_BY_CARD, "Exclui digital de cartão de pessoa" },
            { MessageType.DISABLE_EQUIPMENT, "Ativa ou desativa equipamento" },
        };

        /// <summary>
        /// Must stay declared after the table it inverts, because static initializers run in text
        /// order. ToDictionary throws on a repeated label, so every label must be unique.
        /// </summary>
        private static readonly Dictionary<string, MessageType> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        /// <summary>
        /// A MessageType missing from the table throws KeyNotFoundException.
        /// </summary>
        public static string GetSpecificType(MessageType type)
            => _genericMapping[type];

        /// <summary>
        /// Needs the exact, case-sensitive label; any other text throws KeyNotFoundException.
        /// </summary>
        public static MessageType GetGenericType(string type)
            => _specificMapping[type];
    }
}
