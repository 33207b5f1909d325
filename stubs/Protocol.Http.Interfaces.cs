// Stand-in for the protocol library that src/ imports.
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;

namespace Sellerix.Protocol.Http.Interfaces;

public interface ISessionPersistence;

public interface IConfigurationsPersistence
{
    NetworkingConfiguration NetworkingConfig { get; }
}
