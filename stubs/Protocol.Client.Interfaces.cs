// Stand-in for the protocol library that src/ imports.
namespace Sellerix.Protocol.Client.Interfaces;

public interface IOperationHandlerBinding<T>
{
    void PostProcess(T changedProperties);
}

public interface IApiOperationHandlers<T>
{
    void PostProcessHandlerSubscribe(Action<T> handler);
}
