// Stand-in for the logger library that src/ imports.
namespace Sellerix.Logger;

public enum LogLevel
{
    Debug,
    Info,
    Warning,
    Error
}

public interface ILogWriter
{
    void Write(LogLevel level, string line);
}

public interface ILog
{
    LogLevel Level { get; }
    ILogWriter Writer { get; }
}
