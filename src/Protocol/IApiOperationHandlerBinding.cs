/*
 * Merges the operation handler binding and API handler interfaces into one type for dependency
 * injection.
 */
using Sellerix.Protocol.Client.Interfaces;
using Sellerix.Types.Interfaces;

namespace Sellerix.IntegrationTests.Base.Api.Protocol;

public interface IApiOperationHandlerBinding<TChangedDTO> : IOperationHandlerBinding<TChangedDTO>, IApiOperationHandlers<TChangedDTO>
    where TChangedDTO : IBaseDTO
{
}
