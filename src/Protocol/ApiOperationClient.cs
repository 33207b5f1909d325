/*
 * Adapts the protocol's base HTTP operation client for integration tests, fixing
 * CustomHttpOperationResponse as its response type and requiring TChangedDto to be a class.
 */
using Sellerix.Protocol.Http.Client;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Protocol.Types.Interfaces;
using Sellerix.Types.Interfaces;

namespace Sellerix.IntegrationTests.Base.Api.Protocol;

public class ApiOperationClient<TChangedDto, TOperations, TSessionPersistence> : BaseHttpOperationClient<TChangedDto, TSessionPersistence, CustomHttpOperationResponse>
    where TChangedDto : class, IBaseDTO
    where TOperations : HttpOperations
    where TSessionPersistence : ISessionPersistence
{
    /// <summary>
    /// All four dependencies go unchanged to the base constructor; this class adds no state or
    /// behaviour.
    /// </summary>
    public ApiOperationClient(
        IProtocolSerializer serializer, 
        IApiOperationHandlerBinding<TChangedDto> handlers, 
        TOperations httpOperations,
        IConfigurationsPersistence configurations) : 
        base(serializer, handlers, httpOperations, configurations)
    {
    }
}
