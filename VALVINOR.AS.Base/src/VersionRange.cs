namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Range of versions; a missing or undefined bound leaves that end open.
    /// </summary>
    public class VersionRange
    {
        public BaseVersion FromVersion { get; set; }
        public BaseVersion ToVersion { get; set; }
    }
}
