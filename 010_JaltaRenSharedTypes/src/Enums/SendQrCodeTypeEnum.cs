/*
 * Channel used to send a QR code, numbered 1 to 3.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum SendQrCodeTypeEnum
    {
        Notifier = 1,
        WhatsApp = 2,
        SendGrid = 3,
    }
}
