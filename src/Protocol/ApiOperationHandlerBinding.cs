/*
 * Combines the base HTTP handler binding with the test-side interface, so one instance can be
 * injected wherever IApiOperationHandlerBinding is requested; it adds no members.
 */
using Sellerix.Protocol.Client;
using Sellerix.Protocol.Client.Interfaces;
using Sellerix.Protocol.Http.Client;
using Sellerix.Protocol.Http.Operations;
using Sellerix.Protocol.Http.RequestAndResponse;
using Sellerix.Types;
using Sellerix.Types.Interfaces;

namespace Sellerix.IntegrationTests.Base.Api.Protocol;

public class ApiOperationHandlerBinding<TChangedDto> : BaseHttpOperationHandlerBinding<TChangedDto>, IApiOperationHandlerBinding<TChangedDto>
    where TChangedDto : IBaseDTO
{
}
