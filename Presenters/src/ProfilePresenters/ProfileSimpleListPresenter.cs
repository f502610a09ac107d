/*
 * Turns profiles into simple Id and Description items, upper-casing each description and sorting
 * the list alphabetically.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Profile;

namespace Presenters.ProfilePresenters
{
    public class ProfileSimpleListPresenter : IPresenter<IEnumerable<Profile>, List<ProfileSimpleListItem>>
    {
        public List<ProfileSimpleListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<Profile> response)
        {
            // Null descriptions stay null and, under the default string comparer used by OrderBy,
            // sort before any text.
            Content = response
                .Select(p => new ProfileSimpleListItem
                {
                    Id = p.Id,
                    Description = p.Description?.ToUpper(),
                })
                .OrderBy(p => p.Description)
                .ToList();
        }
    }
}
