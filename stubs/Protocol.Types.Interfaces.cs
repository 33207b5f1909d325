// Stand-in for the protocol library that src/ imports.
namespace Sellerix.Protocol.Types.Interfaces;

public interface IProtocolSerializer
{
    string Serialize<T>(T value);
    T Deserialize<T>(string text);
}
