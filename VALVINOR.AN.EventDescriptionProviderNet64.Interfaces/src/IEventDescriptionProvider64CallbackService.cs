/*
 * Callback contract through which the service pushes one-way text messages to its connected WCF
 * client.
 */
using System.ServiceModel;

namespace VALVINOR.AN.EventDescriptionProviderNet64.Interfaces
{
    [ServiceContract]
    public interface IEventDescriptionProvider64CallbackService
    {
        [OperationContract(IsOneWay = true)]
        void SendCallbackMessage(string message);
    }
}
