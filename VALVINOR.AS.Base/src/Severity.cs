namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Severity of output data; only Error and Fatal count as errors.
    /// </summary>
    public enum Severity
    {
        Warning,
        Error,
        Fatal
    }
}
