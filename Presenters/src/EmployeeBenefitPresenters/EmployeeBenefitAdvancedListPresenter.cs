/*
 * Projects a sequence of employee benefits into rows for an advanced list, keeping the input
 * order. Content stays null until Handle runs, so Handle must be called before Content is read.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeBenefit;
using System.Linq;

namespace Presenters.EmployeeBenefitPresenters
{
    public class EmployeeBenefitAdvancedListPresenter : IPresenter<IEnumerable<EmployeeBenefit>, List<EmployeeBenefitAdvancedListItem>>
    {
        public List<EmployeeBenefitAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<EmployeeBenefit> response)
        {
            // A null description stays null instead of throwing. ToList runs the query once here,
            // so later changes to the source sequence do not reach Content.
            Content = response.Select(t => new EmployeeBenefitAdvancedListItem
                              {
                                  Id = t.Id,
                                  Description = t.Description?.ToUpper(),
                                  Status = t.Status.GetDescription()
                              })
                              .ToList();
        }
    }
}
