using System.ComponentModel.DataAnnotations;
using System.Linq;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Util;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Log entry sent by a communication manager, with the text resolved at read time from the
    /// event type.
    /// </summary>
    public class SystemLog : BaseEntity
    {
        public SystemLogType EventType { get; private set; }

        public string SerializedParameters { get; private set; }

        public string[] Parameters { get; private set; }

        /// <summary>
        /// Rebuilt on every read, reading configuration and scanning all cultures each time.
        /// </summary>
        public string Description
        {
            get
            {
                string culture = System.Configuration.ConfigurationManager.AppSettings["APP_CULTURE"];
                // A missing, blank or unknown APP_CULTURE falls back to pt-BR instead of throwing
                // on CultureInfo.
                if (string.IsNullOrWhiteSpace(culture) || !ExistsCulture(culture))
                {
                    culture = "pt-BR";
                }

                string description = Functions.GetEnumLocalizedDescription(this.EventType, new System.Globalization.CultureInfo(culture));
                // Parameters are applied only when parameters exist; a template with
                // placeholders but no arguments makes string.Format throw.
                if (this.Parameters != null && this.Parameters.Length > 0)
                    description = string.Format(description, this.Parameters);

                return description;
            }
        }

        public int CommunicationManagerId { get; set; }
        public string CommunicationManagerDescription { get; set; }

        /// <summary>
        /// Cria um log com base no evento enviado pelo CM, para ser gravado no banco
        /// </summary>
        /// <param name="eventType">Tipo do evento</param>
        /// <param name="communicationManagerId">Id do CM</param>
        /// <param name="communicationManagerDescription">Descrição do CM</param>
        public SystemLog(SystemLogType eventType, int communicationManagerId, string communicationManagerDescription, params string[] parameters)
        {
            EventType = eventType;
            CommunicationManagerId = communicationManagerId;
            CommunicationManagerDescription = communicationManagerDescription;
            Parameters = parameters;

            // Parameters joined with '#', so a parameter containing '#' cannot be split back
            // apart; for example ("A","B") becomes "A#B".
            SerializedParameters = string.Join("#", parameters);
        }

        /// <summary>
        /// Verifica se existe a cultura informada no sistema.
        /// </summary>
        /// <param name="culture">Cultura desejada.</param>
        /// <returns>True caso a cultura exista no sistema; False caso contrário.</returns>
        public static bool ExistsCulture(string culture)
        {
            // Exact, case-sensitive match against every known culture name; "PT-BR" does not match
            // "pt-BR".
            System.Globalization.CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);
            foreach (var item in cultures)
            {
                if (culture == item.Name)
                    return true;
            }
            return false;
        }
    }
}
