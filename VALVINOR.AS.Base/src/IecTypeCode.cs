namespace VALVINOR.AS.Base
{
    /// <summary>
    /// IEC 61131-3 data type of a parameter.
    /// </summary>
    public enum IecTypeCode
    {
        STRING
    }
}
