/*
 * Base class for transfer actions: subclasses supply Execute, IsEqual and GetDebugMessage, while
 * disposal follows the standard pattern in which Dispose(true) reaches ReleaseResources, which is
 * empty here.
 */
using VALVINOR.AS.CPUInstaller;

public abstract class SYMEDORNet_ITransferAction : System.IDisposable
{
    public abstract void Execute(ProjectPropertiesWrapper projectProperties, ProjectInformationWrapper projectInformation, SYMEDORNet_AdditionalTransferActionData additionalData);
    public abstract bool IsEqual(SYMEDORNet_ITransferAction action);
    public abstract string GetDebugMessage();
    private void ReleaseResources()
    {
    }
    public SYMEDORNet_ITransferAction()
    {
    }
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            ReleaseResources();
    }
    public void Dispose()
    {
        Dispose(true);
        // This tells the runtime not to finalize the object, because cleanup has already run.
        System.GC.SuppressFinalize(this);
    }
}
