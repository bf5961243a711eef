/*
 * Gives each test its own uniquely named folder, under the system temp directory or a given
 * parent. Files can be written there at nested relative paths, and the whole tree is deleted on
 * dispose while IO errors are ignored.
 */
using System;
using System.IO;

/// <summary>
/// A new empty folder for one test, removed again when the test ends.
/// </summary>
internal sealed class TempFolder : IDisposable
{
    public TempFolder(string parent = null)
    {
        // The "N" format is the GUID's 32 hex digits without hyphens, so parallel tests never
        // share a folder.
        Path = System.IO.Path.Combine(parent ?? System.IO.Path.GetTempPath(), "symedor-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path);
    }

    public string Path { get; }

    public string Write(string relativePath, string content = "")
    {
        var fullPath = System.IO.Path.Combine(Path, relativePath);
        // Creates any missing intermediate folders, so paths like "User/sub/b.txt" can be written
        // directly.
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fullPath));
        File.WriteAllText(fullPath, content);
        return fullPath;
    }

    public void Dispose()
    {
        // An IOException, for example from a file still held open, leaves the folder behind
        // instead of failing the test.
        try { Directory.Delete(Path, true); } catch (IOException) { }
    }
}
