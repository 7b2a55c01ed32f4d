/*
 * Internal, memberless payload whose type alone requests all persons.
 */
namespace JaltaRen.Communication.Messages
{
    internal class GetAllPersonsData : IMessageData { }
}
