// Stand-in for the types library that src/ imports.
namespace Sellerix.Types;

/// <summary>The exception that broke a request.</summary>
public class ErrorInfo(Exception exception)
{
    public Exception AsException() => exception;
}
