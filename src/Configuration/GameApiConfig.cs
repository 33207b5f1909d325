using Microsoft.Extensions.Options;
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;
using Sellerix.Protocol.Http.Interfaces;

namespace Sellerix.IntegrationTests.Base.Api.Configuration;

/// <summary>
/// Bound from configuration through IOptions; NetworkingConfig is declared non-null but stays null
/// if its section is missing.
/// </summary>
public class GameApiConfig : IConfigurationsPersistence
{
    /// <summary>
    /// Конфигурация сети Sellerix: Url сервера + Настройки авторизации + Параметры заголовков запроса
    /// </summary>
    public NetworkingConfiguration NetworkingConfig { get; set; } = null!;
}
