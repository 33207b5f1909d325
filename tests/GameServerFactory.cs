/*
 * Binds the ServerUrl host setting into GameApiConfig, which also serves as the client's
 * IConfigurationsPersistence, and gives Operations an HttpClient that reaches the in-memory test
 * server. The container builds CustomNetwork from these services. All of them go into the game
 * server's own container, beside its Account singleton.
 */
using GameServer;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Sellerix.IntegrationTests.Base.Api;
using Sellerix.IntegrationTests.Base.Api.Configuration;
using Sellerix.IntegrationTests.Base.Api.Protocol;
using Sellerix.Logger;
using Sellerix.Protocol.Client;
using Sellerix.Protocol.Http.Client;
using Sellerix.Protocol.Http.Client.CustomNetwork;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Protocol.Types.Interfaces;

namespace Tests;

/// <summary>Does the host's part: starts the stand-in game server and registers the client against it.</summary>
public class GameServerFactory : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("GameApi:NetworkingConfig:ServerUrl", "http://localhost");
        builder.ConfigureServices((context, services) =>
        {
            services.Configure<GameApiConfig>(context.Configuration.GetSection("GameApi"));
            // This hands out the bound options value itself, so GameApiConfig must implement
            // IConfigurationsPersistence.
            services.AddSingleton<IConfigurationsPersistence>(provider => provider.GetRequiredService<IOptions<GameApiConfig>>().Value);
            // The lambda waits to read Server until Operations is first resolved, and the
            // HttpClient it creates sends requests in memory.
            services.AddSingleton(_ => new Operations(Server.CreateClient()));
            services.AddSingleton<IProtocolSerializer, JsonProtocolSerializer>();
            services.AddSingleton<IApiOperationHandlerBinding<Account>, ApiOperationHandlerBinding<Account>>();
            services.AddSingleton<BaseHttpOperationClient<Account, Session, CustomHttpOperationResponse>, ApiOperationClient<Account, Operations, Session>>();
            services.AddSingleton<ILog>(new CustomLogger(LogLevel.Info, new ConsoleLogWriter()));
            services.AddSingleton<CustomNetwork<Operations, Events, Account, Session, OperationCode, ErrorCode>>();
            services.AddTransient<GameApiClient<Operations, Events, Account, OperationCode, Session, ErrorCode>>();
        });
    }

    private class ConsoleLogWriter : ILogWriter
    {
        /// <summary>
        /// For example, this prints [Info] Request AddGold (AddGoldRequest).
        /// </summary>
        public void Write(LogLevel level, string line) => Console.WriteLine($"[{level}] {line}");
    }
}
