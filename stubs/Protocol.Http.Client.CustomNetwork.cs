// Stand-in for the protocol library that src/ imports.
using Sellerix.Logger;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Http.Client.CustomNetwork;

public class CustomNetwork<TOperations, TEvents, TChangedDto, TSessionPersistence, TOperationCode, TErrorCode>(
    TOperations operations,
    BaseHttpOperationClient<TChangedDto, TSessionPersistence, CustomHttpOperationResponse> client,
    ILog log)
    where TChangedDto : IBaseDTO
    where TSessionPersistence : ISessionPersistence
    where TOperationCode : struct, Enum
    where TErrorCode : struct, Enum
{
    public Task<ResponseContainer<TResponse, TErrorCode>> SendRequestAsync<TRequest, TResponse>(
        Func<TOperations, BaseHttpOperation<TRequest, TResponse, TOperationCode, TErrorCode, TSessionPersistence>> func,
        TRequest request)
    {
        var operation = func(operations);
        if (LogLevel.Info >= log.Level)
        {
            log.Writer.Write(LogLevel.Info, $"Request {operation.Code} ({typeof(TRequest).Name})");
        }
        return client.SendAsync(operation, request);
    }
}
