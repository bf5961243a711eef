namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Target system generation of an Automation Runtime.
    /// </summary>
    public enum TargetType
    {
        SG4
    }
}
