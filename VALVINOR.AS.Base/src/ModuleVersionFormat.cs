namespace VALVINOR.AS.Base
{
    /// <summary>
    /// Format a module version string is parsed in.
    /// </summary>
    public enum ModuleVersionFormat
    {
        MajorMinorPatchBuild
    }
}
