/*
 * Projects profiles into list rows with Id, upper-cased Description and the number of employees
 * attached to each profile, keeping the input order.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Profile;

namespace Presenters.ProfilePresenters
{
    public class ProfileAdvancedListPresenter :
        IPresenter<IEnumerable<Profile>, List<ProfileAdvancedListItem>>
    {
        public List<ProfileAdvancedListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<Profile> response)
        {
            // A null Description stays null through the conditional call, but Employees must be
            // loaded and non-null or reading Count throws.
            Content = response
                .Select(p => new ProfileAdvancedListItem
                {
                    Id = p.Id,
                    Description = p.Description?.ToUpper(),
                    MembersCount = p.Employees.Count,
                })
                .ToList();
        }
    }
}
