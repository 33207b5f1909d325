// Stand-in for the protocol library that src/ imports.
using Sellerix.Types;

namespace Sellerix.Protocol.Http.RequestAndResponse;

public abstract class BaseHttpRequest;

public abstract class BaseHttpResponse;

/// <summary>The envelope that a server answers with; Response and ChangedProperties are serialized.</summary>
public class CustomHttpOperationResponse
{
    public string? ErrorCode { get; set; }
    public string? Response { get; set; }
    public string? ChangedProperties { get; set; }
}

public record ResponseContainer<TResponse, TErrorCode>(TResponse? Response, TErrorCode? ErrorCode, ErrorInfo? Error)
    where TErrorCode : struct, Enum
{
    public bool Success => Error == null && ErrorCode == null;
}
