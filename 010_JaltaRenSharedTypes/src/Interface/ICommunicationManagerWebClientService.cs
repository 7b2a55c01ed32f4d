/*
 * WCF service contract whose channel must support sessions; each of its two operations takes one
 * long id and returns a bool to the caller.
 */
using System.ServiceModel;

namespace JaltaRen.SharedTypes.Interface
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ICommunicationManagerWebClientService
    {    
        [OperationContract]
        bool NotificationSynchronizationDigitalVisitorForVisit(long visitId);

        [OperationContract]
        bool NotificationSetOutputStateCommand(long commandId);

    }
}
