/*
 * Base for integration tests that hand out a dependency-injection scope.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Sellerix.IntegrationTests.Base;

public abstract class IntegrationTestsBase
{
    protected abstract IServiceScope GetScope();
}
