/*
 * Maps a single profile to its selection view with Id, upper-cased Description and employee count,
 * which the caller reads from Content after Handle.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Profile;

namespace Presenters.ProfilePresenters
{
    public class ProfileSelectPresenter :
        IPresenter<Profile, ProfileSelect>
    {
        public ProfileSelect Content { get; private set; } = null!;

        public void Handle(Profile response)
        {
            Content = new ProfileSelect
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                MembersCount = response.Employees.Count,
            };
        }
    }
}
