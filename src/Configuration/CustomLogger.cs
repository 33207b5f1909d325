/*
 * Holds a log level and writer, set once in the constructor and exposed read-only.
 */
using Sellerix.Logger;

namespace Sellerix.IntegrationTests.Base.Api.Configuration;

public class CustomLogger : ILog
{
    public LogLevel Level { get; }
    public ILogWriter Writer { get; }

    public CustomLogger(LogLevel level, ILogWriter writer)
    {
        Level = level;
        Writer = writer;
    }
}
