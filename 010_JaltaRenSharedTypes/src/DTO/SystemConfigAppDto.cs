using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Settings read by the mobile app.
    /// </summary>
    public class SystemConfigAppDto
    {
        /// <summary>
        /// Permitir solicitar visita mesmo que as liberações do visitante estejam bloqueadas.
        /// </summary>
        public bool IncludeBlochedVisitInMobileApp { get; set; }

        /// <summary>
        /// estrutura do QR Code gerado pelo PICome. 
        /// </summary>
        public QrCodeAppTypeEnum QrCodeAppType { get; set; }
    }
}
