/*
 * Maps one client type to a detail object holding its Id, its uppercased description (null kept as
 * null) and the description text of its status enum.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientType;

namespace Presenters.ClientTypePresenters;

public class ClientTypeSelectPresenter : IPresenter<ClientType, ClientTypeSelectData> {
    public ClientTypeSelectData Content { get; private set; }

    public void Handle(ClientType response) {
        Content = new ClientTypeSelectData {
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            Status = response.Status.GetDescription()
        };
    }
}
