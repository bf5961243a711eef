namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Type of a log line; the values are bits, so a set of types fits in one number.
    /// </summary>
    public enum LoggingType
    {
        Information = 1,
        Error = 2
    }
}
