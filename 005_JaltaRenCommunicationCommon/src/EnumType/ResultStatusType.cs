/*
 * Result states: the first four take implicit values 0 to 3, the explicit ones run from 5 to 18,
 * and no member takes 4.
 */
namespace JaltaRen.Communication.Common.EnumType
{
    public enum ResultStatusType
    {
        Success,
        Error,
        Wait,
        PartialProcess,
        /// <summary>
        /// Ack, None and Ok all equal Success (0), and WithError, Fail and Failure equal Error (1),
        /// so comparisons can't tell them apart.
        /// </summary>
        Ack = Success,
        AckWithData = 5,
        AckWithoutData = 6,
        Busy = 7,
        Completed = 8,
        FinishedOkWithErrorsOnRecording = 9,
        HardwareOffline = 10,
        Ignore = 11,
        IgnoreCommand = 12,
        InProgress = 13,
        IsBusy = 14,
        Nok = 15,
        NotBusy = 16,
        Required = 17,
        SystemError = 18,
        None = Success,
        Ok = Success,
        WithError = Error,
        Fail = Error,
        Failure = Error
    }
}
