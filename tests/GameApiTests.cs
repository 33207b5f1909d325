using FluentAssertions;
using GameServer;
using Microsoft.Extensions.DependencyInjection;
using Sellerix.IntegrationTests.Base.Api;
using Xunit;
using Xunit.Sdk;

namespace Tests;

public class GameApiTests(GameServerFactory factory)
    : ApiIntegrationTestBase<GameServerFactory, Program, Operations, Events, Account, OperationCode, Session, ErrorCode>(factory)
{
    private Account ServerAccount(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<Account>();

    [Fact]
    public async Task PostRequestAsync_ChangesTheServersAccount()
    {
        using var scope = GetScope();
        // The Account is a server singleton, so gold carries over between tests; for example, 7
        // before the request must become 12 after.
        var before = ServerAccount(scope).Gold;

        await PostRequestAsync(operations => operations.AddGold, new AddGoldRequest { Amount = 5 });

        ServerAccount(scope).Gold.Should().Be(before + 5);
    }

    [Fact]
    public async Task GetRequestAsync_ReturnsTheBody_AndChangePropertiesFollowsTheReply()
    {
        // xUnit builds a new instance for each test, and no request has run yet in this one.
        ChangeProperties.Should().BeNull();

        var response = await GetRequestAsync(operations => operations.AddGold, new AddGoldRequest { Amount = 3 });

        using var scope = GetScope();
        // The server replies with the account's gold after adding to it, so the reply and the
        // singleton must agree.
        response.Gold.Should().Be(ServerAccount(scope).Gold);
        ChangeProperties.Gold.Should().Be(response.Gold);
    }

    [Fact]
    public async Task RefusedAmount_SendReturnsTheFailureCode_PostFailsTheAssertion()
    {
        // The server refuses amounts of zero or below with InvalidAmount, but still answers with
        // HTTP success, so Error stays null.
        var response = await SendRequestAsync(operations => operations.AddGold, new AddGoldRequest { Amount = 0 });

        response.Success.Should().BeFalse();
        response.ErrorCode.Should().Be(ErrorCode.InvalidAmount);
        response.Error.Should().BeNull();
        var post = () => PostRequestAsync(operations => operations.AddGold, new AddGoldRequest { Amount = 0 });
        await post.Should().ThrowAsync<XunitException>();
    }

    [Fact]
    public async Task UnservedOperation_PostRethrowsTheErrorsOwnException()
    {
        // The server maps only AddGold, so this route answers 404, and Post is expected to rethrow
        // that exception.
        var post = () => PostRequestAsync(operations => operations.NotServed, new AddGoldRequest { Amount = 1 });

        await post.Should().ThrowAsync<HttpRequestException>();
    }
}
