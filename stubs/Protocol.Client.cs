// Stand-in for the protocol library that src/ imports.
using System.Text.Json;
using Sellerix.Protocol.Types.Interfaces;

namespace Sellerix.Protocol.Client;

public class JsonProtocolSerializer : IProtocolSerializer
{
    public string Serialize<T>(T value) => JsonSerializer.Serialize(value, JsonSerializerOptions.Web);

    public T Deserialize<T>(string text) => JsonSerializer.Deserialize<T>(text, JsonSerializerOptions.Web)!;
}
