/*
 * Projects one client into a detail object that nests its businesses as list items, uppercasing
 * the text fields and exposing each status both as readable description text and as its byte
 * value.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.Client;
using UseCasesDTOs.ClientBusiness;

namespace Presenters.ClientPresenters;

public class ClientSelectPresenter : IPresenter<Client, ClientSelect> {
    public ClientSelect Content { get; private set; }

    public void Handle(Client response) {
        // Null text stays null through ?., a missing ClientType or ClientIndustry gives a null
        // entry, and businesses keep the order of ClientBusinesses because nothing sorts them.
        Content = new ClientSelect {
            Id = response.Id,
            Name = response.Name?.ToUpper(),
            PreviouslyWithCW = response.PreviouslyWithCW,
            Status = response.Status.GetDescription(),
            StatusId = (byte)response.Status,
            Notes = response.Notes?.ToUpper(),
            ClientBusiness = response.ClientBusinesses.Select(cb => new ClientBusinessAdvancedListItem {
                Id = cb.Id,
                Name = cb.CommercialName?.ToUpper(),
                RFC = cb.RFC?.ToUpper(),
                Status = cb.EntityStatus.GetDescription(),
                StatusId = (byte)cb.EntityStatus,
                Comments = cb.Comments?.ToUpper(),
                ClientType = cb.ClientType?.Description.ToUpper(),
                ClientIndustry = cb.ClientIndustry?.Description.ToUpper()
            }).ToList(),
            Comments = response.Comments?.ToUpper()
        };
    }
}
