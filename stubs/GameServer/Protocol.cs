// Stand-in for the game's own protocol types, served by the stand-in game server in Program.cs.
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace GameServer;

public enum OperationCode
{
    AddGold,
    NotServed
}

public enum ErrorCode
{
    InvalidAmount
}

public class Session : ISessionPersistence;

public class Events;

/// <summary>The server's one account, and the changed properties that a reply carries.</summary>
public class Account : IBaseDTO
{
    public int Gold { get; set; }
}

public class AddGoldRequest : BaseHttpRequest
{
    public int Amount { get; set; }
}

public class AddGoldResponse : BaseHttpResponse
{
    public int Gold { get; set; }
}

public class Operations(HttpClient httpClient) : HttpOperations(httpClient)
{
    public BaseHttpOperation<AddGoldRequest, AddGoldResponse, OperationCode, ErrorCode, Session> AddGold { get; } = new(OperationCode.AddGold);

    /// <summary>Declared but not served, so its request ends in 404.</summary>
    public BaseHttpOperation<AddGoldRequest, AddGoldResponse, OperationCode, ErrorCode, Session> NotServed { get; } = new(OperationCode.NotServed);
}
