namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Format of the editor that shows the location of output data.
    /// </summary>
    public enum EditFormat
    {
    }
}
