namespace VALVINOR.AS.Base
{
    /// <summary>
    /// A parameter with a unique ID, a value and its data type.
    /// </summary>
    public interface IParameter
    {
        string Id { get; }
        string Value { get; }
        IecTypeCode DataType { get; }
    }
}
