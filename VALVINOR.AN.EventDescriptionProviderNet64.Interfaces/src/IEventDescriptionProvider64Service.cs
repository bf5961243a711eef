/*
 * Session-bound WCF contract for localized texts, language lists and descriptions of events and
 * error numbers. Its callback contract lets the service message the client while the session
 * lasts. Fire-and-forget calls are marked one-way, and lookups or initialization are
 * request-reply.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace VALVINOR.AN.EventDescriptionProviderNet64.Interfaces
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IEventDescriptionProvider64CallbackService))]
    public interface IEventDescriptionProvider64Service
    {
        [OperationContract(IsOneWay = true)]
        void Connect();

        [OperationContract(IsOneWay = true)]
        void DisConnect();

        [OperationContract(IsOneWay = true)]
        void SendMessage(string message);

        /// <summary>
        /// Two-way, unlike Connect and AddBrFile, so the caller waits for completion and receives
        /// any fault.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void InitTextProvider();

        /// <summary>
        /// One-way, so the caller gets no reply or fault if adding the file fails.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddBrFile(string textModulePath);

        [OperationContract(IsOneWay = false)]
        string GetText(string namespaceId, string textId, string languageId);

        [OperationContract(IsOneWay = false)]
        void InitEventDescriptionProviderNet();

        [OperationContract(IsOneWay = false)]
        IEnumerable<string> GetLanguages();

        [OperationContract(IsOneWay = false)]
        string GetFromEventId(int id, string languageId, byte[] blob, byte type);

        [OperationContract(IsOneWay = false)]
        string GetFromErrorNr(uint errorNr, string languageId);
    }
}
