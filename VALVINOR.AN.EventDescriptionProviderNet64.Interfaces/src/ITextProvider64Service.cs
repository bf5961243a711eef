/*
 * Session-required WCF contract whose only operations are one-way Connect and DisConnect. Texts
 * are requested from the client through the paired callback contract.
 */
using System.ServiceModel;

namespace VALVINOR.AN.EventDescriptionProviderNet64.Interfaces
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ITextProvider64CallBackService))]
    public interface ITextProvider64Service
    {
        [OperationContract(IsOneWay = true)]
        void Connect();

        [OperationContract(IsOneWay = true)]
        void DisConnect();
    }
}
