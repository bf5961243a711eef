namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Settings a logger was created with.
    /// </summary>
    public interface ILoggerSettings
    {
    }
}
