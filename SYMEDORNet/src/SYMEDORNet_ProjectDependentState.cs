/// <summary>
/// Where the projectDependent flag of the CopyFile and CreateDirectory tags comes from: each tag's
/// own attribute, or one value for all of them.
/// </summary>
public enum SYMEDORNet_ProjectDependentState
{
    False,
    True,
    ReadFromFile
}
