/*
 * Maps countries to picker entries whose Description joins name and abbreviation, ordered by that
 * combined text.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Country;

namespace Presenters.CountryPresenters;

public class CountrySimpleListPresenter: IPresenter<IEnumerable<Country>, List<CountrySimpleListItem>>{
    public List<CountrySimpleListItem> Content { get; private set; }

    public void Handle(IEnumerable<Country> response){
        // Mexico with Abbrev "mx" gives "MEXICO (mx)" in Description but "MX" in Abbrev; a null
        // Abbrev gives "MEXICO ()".
        Content = response.Select(t => new CountrySimpleListItem{
            Id = t.Id,
            Description = @t.Description?.ToUpper() + " (" + @t.Abbrev + ")",
            Abbrev = t.Abbrev?.ToUpper()
        }).OrderBy(p => p.Description).ToList();
    }
}
