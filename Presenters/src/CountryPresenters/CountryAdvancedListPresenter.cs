/*
 * Maps countries to advanced list rows with uppercased description and abbreviation plus status
 * description text, ordered by the uppercased description.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Country;

namespace Presenters.CountryPresenters;

public class CountryAdvancedListPresenter: IPresenter<IEnumerable<Country>, List<CountryAdvancedListItem>>{
    public List<CountryAdvancedListItem> Content { get; private set; }
    public void Handle(IEnumerable<Country> response){
        // A null description or abbreviation stays null; null descriptions sort first.
        Content = response.Select(t => new CountryAdvancedListItem{
            Id = t.Id,
            Description = t.Description?.ToUpper(),
            Abbrev = t.Abbrev?.ToUpper(),
            Status = t.Status.GetDescription()
        }).OrderBy(p => p.Description).ToList();
    }
}
