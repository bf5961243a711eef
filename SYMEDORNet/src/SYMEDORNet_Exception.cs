/*
 * Defines exceptions whose message text comes from localized resources. Each derived constructor
 * formats a resource string with the given path or file name and stores the result in _message,
 * and the base class returns that field through Message. The Dispose pattern does no work here,
 * but derived types can add cleanup.
 */
using System;

public abstract class SYMEDORNet_Exception : Exception, IDisposable
{
    public override string Message
    {
        get
        {
            return _message;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    protected string _message;
}

public class SYMEDORNet_SpecialCharactersInPathException : SYMEDORNet_Exception
{
    public SYMEDORNet_SpecialCharactersInPathException(string path)
    {
        _message = String.Format(SYMEDORNet_StringHelpers.GetResourceText("SpecialCharactersInPath"), path);
        // The resource text holds a backslash followed by n as literal characters, and this
        // replacement turns them into real line breaks.
        _message = _message.Replace("\\n", "\n");
    }
}

public class SYMEDORNet_FileNotFoundException : SYMEDORNet_Exception
{
    public SYMEDORNet_FileNotFoundException(string path)
    {
        _message = String.Format(SYMEDORNet_StringHelpers.GetResourceText("FileNotFound"), path);
    }
}

public class SYMEDORNet_DirectoryNotFoundException : SYMEDORNet_Exception
{
    public SYMEDORNet_DirectoryNotFoundException(string path)
    {
        _message = String.Format(SYMEDORNet_StringHelpers.GetResourceText("DirectoryNotFound"), path);
    }
}

public class SYMEDORNet_XMLValidationException : SYMEDORNet_Exception
{
    public SYMEDORNet_XMLValidationException(string fileName, string message)
    {
        _message = String.Format(SYMEDORNet_StringHelpers.GetResourceText("XMLValidation"), fileName, message);
    }
}
