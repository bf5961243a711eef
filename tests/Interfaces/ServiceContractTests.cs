/*
 * Checks through WCF's ContractDescription that both service interfaces declare session-required
 * duplex contracts with the expected callback types and one-way operations.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using VALVINOR.AN.EventDescriptionProviderNet64.Interfaces;
using Xunit;

public class ServiceContractTests
{
    [Fact]
    public void WcfReadsBothDuplexContractsAsDeclared()
    {
        var events = ContractDescription.GetContract(typeof(IEventDescriptionProvider64Service));
        Assert.Equal(SessionMode.Required, events.SessionMode);
        Assert.Equal(typeof(IEventDescriptionProvider64CallbackService), events.CallbackContractType);
        // Connect and AddBrFile are one-way, so callers do not wait for a reply, while
        // InitTextProvider and GetText are request-reply.
        Assert.True(events.Operations.Find("Connect").IsOneWay);
        Assert.True(events.Operations.Find("AddBrFile").IsOneWay);
        Assert.False(events.Operations.Find("InitTextProvider").IsOneWay);
        Assert.False(events.Operations.Find("GetText").IsOneWay);

        var texts = ContractDescription.GetContract(typeof(ITextProvider64Service));
        Assert.Equal(SessionMode.Required, texts.SessionMode);
        Assert.Equal(typeof(ITextProvider64CallBackService), texts.CallbackContractType);
        Assert.True(texts.Operations.Find("Connect").IsOneWay);
        Assert.True(texts.Operations.Find("DisConnect").IsOneWay);
    }
}
