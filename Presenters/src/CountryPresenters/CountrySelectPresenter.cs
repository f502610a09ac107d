/*
 * Maps one country to its detail object, uppercasing the description but only trimming whitespace
 * from the abbreviation, so its stored casing is kept, alongside the status description text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Country;

namespace Presenters.CountryPresenters;

public class CountrySelectPresenter: IPresenter<Country, CountrySelectData>{
    public CountrySelectData Content { get; private set; }

    public void Handle(Country response){
        Content = new CountrySelectData{
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            Abbrev = response.Abbrev?.Trim(),
            Status = response.Status.GetDescription()
        };
    }
}
