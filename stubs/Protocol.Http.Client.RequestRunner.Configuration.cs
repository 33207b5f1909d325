// Stand-in for the protocol library that src/ imports.
namespace Sellerix.Protocol.Http.Client.RequestRunner.Configuration;

public class NetworkingConfiguration
{
    public string ServerUrl { get; set; } = "";
}
