/*
 * Describes a client that sends typed operations to the game server and exposes the account data
 * changed by a request.
 */
using Sellerix.Protocol.Http.Client.CustomNetwork;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.IntegrationTests.Base.Api;

/// <summary>
/// Here TSessionPersistence is chosen per call, and TOperations can be covariant because it only
/// appears as the input of the operation selector.
/// </summary>
public interface IGameApiClient<
    out TOperations,
    TChangedDTO,
    TOperationCode,
    TErrorCode>
    where TChangedDTO : IBaseDTO
    where TOperationCode : struct, Enum
    where TErrorCode : struct, Enum
{
    /// <summary>
    /// Измененные данные аккаунта после совершения запроса.
    /// </summary>
    public TChangedDTO ChangePropertiesDto { get; }
    
    /// <summary>
    /// Отправить запрос к серверу
    /// </summary>
    public Task<ResponseContainer<TResponse, TErrorCode>> SendRequestAsync<TRequest, TResponse, TSessionPersistence>(
        Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func, 
        TRequest request) 
        where TRequest : BaseHttpRequest
        where TResponse : BaseHttpResponse
        where TSessionPersistence : ISessionPersistence;
}
