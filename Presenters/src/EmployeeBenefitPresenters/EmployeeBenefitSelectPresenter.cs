/*
 * Maps a single employee benefit into the data shown when it is selected, upper-casing its
 * description and turning its status into display text through GetDescription.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeBenefit;

namespace Presenters.EmployeeBenefitPresenters
{
    public class EmployeeBenefitSelectPresenter : IPresenter<EmployeeBenefit, EmployeeBenefitSelectData>
    {
        public EmployeeBenefitSelectData Content { get; private set; }

        public void Handle(EmployeeBenefit response)
        {
            // Each call replaces Content with a new object, and a null description stays null.
            Content = new EmployeeBenefitSelectData
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription()
            };
        }
    }
}
