// Stand-in for the protocol library that src/ imports.
namespace Sellerix.Protocol.Http.Operations;

public abstract class HttpOperations(HttpClient httpClient)
{
    public HttpClient HttpClient { get; } = httpClient;
}

/// <summary>The operation's route is its code's name.</summary>
public class BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>(TOperationCode code)
    where TOperationCode : struct, Enum
{
    public TOperationCode Code { get; } = code;
}
