/*
 * Callback contract the text-provider service uses to ask its client for localized texts and
 * languages. Both operations are request-reply and block the service until answered.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace VALVINOR.AN.EventDescriptionProviderNet64.Interfaces
{
    [ServiceContract]
    public interface ITextProvider64CallBackService
    {
        [OperationContract]
        string GetText(string namespaceId, string textId, string languageId);
        [OperationContract]
        IEnumerable<string> GetLanguages();
    }
}
