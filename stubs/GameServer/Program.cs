// Stand-in for the game server: one account, and one operation that adds gold to it.
using GameServer;
using Sellerix.Protocol.Client;
using Sellerix.Protocol.Http.RequestAndResponse;

var serializer = new JsonProtocolSerializer();
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<Account>();
var app = builder.Build();

app.MapPost($"/{OperationCode.AddGold}", (AddGoldRequest request, Account account) =>
{
    if (request.Amount <= 0)
    {
        return new CustomHttpOperationResponse { ErrorCode = nameof(ErrorCode.InvalidAmount) };
    }
    account.Gold += request.Amount;
    return new CustomHttpOperationResponse
    {
        Response = serializer.Serialize(new AddGoldResponse { Gold = account.Gold }),
        ChangedProperties = serializer.Serialize(account)
    };
});

app.Run();
