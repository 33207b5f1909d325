/*
 * Lets integration test classes call a game API hosted by a WebApplicationFactory and check the
 * results. The base class resolves a GameApiClient from the factory's services. Every request
 * passes through SendRequestAsync to the client and on to CustomNetwork. PostRequestAsync and
 * GetRequestAsync also validate the result. The client subscribes to the handler binding's
 * post-process event when it is built, so after a request it can hold the latest changed DTO,
 * which tests read through ChangeProperties.
 */
using FluentAssertions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Sellerix.IntegrationTests.Base.Api.Configuration;
using Sellerix.IntegrationTests.Base.Api.Protocol;
using Sellerix.Protocol.Http.Client.CustomNetwork;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Types.Interfaces;
using Xunit;

namespace Sellerix.IntegrationTests.Base.Api;

/// <summary>
/// IClassFixture makes xUnit create one TFactory per test class and pass it to the constructor, so
/// all tests in the class share one hosted server and service container.
/// </summary>
public class ApiIntegrationTestBase<
    TFactory, 
    TStartup,
    TOperations,
    TEvents, 
    TChangedDto, 
    TOperationCode, 
    TSessionPersistence, 
    TErrorCode> : IntegrationTestsBase, IClassFixture<TFactory>
    where TFactory : WebApplicationFactory<TStartup>
    where TStartup : class
    where TChangedDto : IBaseDTO
    where TOperationCode : struct, Enum
    where TSessionPersistence : ISessionPersistence
    where TErrorCode : struct, Enum
{
    private readonly GameApiClient<TOperations, TEvents, TChangedDto, TOperationCode, TSessionPersistence, TErrorCode> _client;
    protected readonly TFactory Factory;

    /// <summary>
    /// Returns the DTO the client last got from its post-process handler, or the default until that
    /// handler has run.
    /// </summary>
    protected TChangedDto ChangeProperties => _client.ChangePropertiesDto;
    
    protected ApiIntegrationTestBase(TFactory factory)
    {
        Factory = factory;
        // The client comes from the factory's root provider, not a scope, so how GameApiClient is
        // registered decides whether tests share it and its stored DTO.
        _client = Factory.Services.GetService<GameApiClient<
            TOperations, 
            TEvents, 
            TChangedDto, 
            TOperationCode, 
            TSessionPersistence, 
            TErrorCode
        >>();
    }

    protected async Task PostRequestAsync<TRequest, TResponse>(Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func, 
        TRequest request) 
        where TRequest : BaseHttpRequest
        where TResponse : BaseHttpResponse
    {
        var response = await SendRequestAsync<TRequest, TResponse>(func, request);
        ValidateResponse(response);
    }
    
    /// <summary>
    /// Returns response.Response only after ValidateResponse has passed, so a caller never gets the
    /// body of a failed call.
    /// </summary>
    protected async Task<TResponse> GetRequestAsync<TRequest, TResponse>(Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func, 
        TRequest request) 
        where TRequest : BaseHttpRequest
        where TResponse : BaseHttpResponse
    {
        var response = await SendRequestAsync<TRequest, TResponse>(func, request);
        ValidateResponse(response);
        return response.Response;
    }

    private void ValidateResponse<TResponse>(ResponseContainer<TResponse, TErrorCode> response) where TResponse : BaseHttpResponse
    {
        // The error is checked first so a failed call surfaces the server's error as the thrown
        // exception rather than a bare assertion failure on Success.
        if (response.Error != null)
        {
            throw response.Error.AsException();
        }
        // A response with no error but Success false still fails the test here.
        response.Success.Should().BeTrue();
    }
    
    /// <summary>
    /// Public and unvalidated, so tests that expect an error can inspect the returned container
    /// themselves.
    /// </summary>
    public async Task<ResponseContainer<TResponse, TErrorCode>> SendRequestAsync<TRequest, TResponse>(Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func, 
        TRequest request) 
        where TRequest : BaseHttpRequest
        where TResponse : BaseHttpResponse
    {
        return await _client.SendRequestAsync(func, request);
    }

    protected override IServiceScope GetScope()
    {
        // Each call creates a new scope, so scoped services are not shared between calls; the
        // caller is responsible for disposing it.
        var serviceProvider = Factory.Services.GetService<IServiceProvider>()!;
        return serviceProvider.CreateScope();
    }
}

public class GameApiClient<
    TOperations, 
    TEvents, 
    TChangedDto, 
    TOperationCode, 
    TSessionPersistence, 
    TErrorCode
>
    where TChangedDto : IBaseDTO
    where TOperationCode : struct, Enum
    where TSessionPersistence : ISessionPersistence
    where TErrorCode : struct, Enum
{
    public TChangedDto ChangePropertiesDto { get; private set; }

    private readonly CustomNetwork<
        TOperations, 
        TEvents, 
        TChangedDto, 
        TSessionPersistence, 
        TOperationCode, 
        TErrorCode
    > _customNetwork;
    
    /// <summary>
    /// Overwrites the stored DTO on each notification, so only the most recent one is kept.
    /// </summary>
    private void PostProcessHandler(TChangedDto dto)
    {
        ChangePropertiesDto = dto;
    }
    
    public GameApiClient(IApiOperationHandlerBinding<TChangedDto> apiOperationHandlerBinding,
        IOptions<GameApiConfig> config,
        CustomNetwork<
            TOperations, 
            TEvents, 
            TChangedDto, 
            TSessionPersistence, 
            TOperationCode, 
            TErrorCode
        > customNetwork,
        ILogger<GameApiClient<
            TOperations, 
            TEvents, 
            TChangedDto, 
            TOperationCode, 
            TSessionPersistence, 
            TErrorCode>>
            logger)
    {
        var gameApiConfig = config.Value;

        _customNetwork = customNetwork;
        
        // Subscribing here means the DTO is tracked from the first request sent through this
        // instance.
        apiOperationHandlerBinding.PostProcessHandlerSubscribe(PostProcessHandler);
        logger.LogInformation($"Game Api Url: [{gameApiConfig.NetworkingConfig.ServerUrl}]");
    }

    /// <summary>
    /// Any changed DTO reaches ChangePropertiesDto only through PostProcessHandler, not through
    /// this return value.
    /// </summary>
    public Task<ResponseContainer<TResponse, TErrorCode>> SendRequestAsync<TRequest, TResponse>(Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func, 
        TRequest request) 
        where TRequest : BaseHttpRequest
        where TResponse : BaseHttpResponse
    {
        return _customNetwork.SendRequestAsync(func, request);
    }
}
