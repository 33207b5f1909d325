// Stand-in for the protocol library that src/ imports.
using System.Text;
using Sellerix.Protocol.Client.Interfaces;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Protocol.Types.Interfaces;
using Sellerix.Types;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Http.Client;

public class BaseHttpOperationHandlerBinding<T> : IOperationHandlerBinding<T>, IApiOperationHandlers<T>
    where T : IBaseDTO
{
    private readonly List<Action<T>> _handlers = [];

    public void PostProcessHandlerSubscribe(Action<T> handler) => _handlers.Add(handler);

    public void PostProcess(T changedProperties)
    {
        foreach (var handler in _handlers)
        {
            handler(changedProperties);
        }
    }
}

public class BaseHttpOperationClient<TChangedDto, TSessionPersistence, THttpResponse>(
    IProtocolSerializer serializer,
    IOperationHandlerBinding<TChangedDto> handlers,
    HttpOperations httpOperations,
    IConfigurationsPersistence configurations)
    where TChangedDto : IBaseDTO
    where TSessionPersistence : ISessionPersistence
    where THttpResponse : CustomHttpOperationResponse
{
    public async Task<ResponseContainer<TResponse, TErrorCode>> SendAsync<TRequest, TResponse, TOperationCode, TErrorCode>(
        BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence> operation,
        TRequest request)
        where TOperationCode : struct, Enum
        where TErrorCode : struct, Enum
    {
        try
        {
            var url = $"{configurations.NetworkingConfig.ServerUrl.TrimEnd('/')}/{operation.Code}";
            using var content = new StringContent(serializer.Serialize(request), Encoding.UTF8, "application/json");
            using var reply = await httpOperations.HttpClient.PostAsync(url, content);
            reply.EnsureSuccessStatusCode();
            var envelope = serializer.Deserialize<THttpResponse>(await reply.Content.ReadAsStringAsync());
            if (envelope.ChangedProperties != null)
            {
                handlers.PostProcess(serializer.Deserialize<TChangedDto>(envelope.ChangedProperties));
            }
            return new(
                envelope.Response == null ? default : serializer.Deserialize<TResponse>(envelope.Response),
                envelope.ErrorCode == null ? null : Enum.Parse<TErrorCode>(envelope.ErrorCode),
                null);
        }
        catch (Exception exception)
        {
            return new(default, null, new ErrorInfo(exception));
        }
    }
}
