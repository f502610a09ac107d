/*
 * Builds business unit list items with the names of the admin employee and the leader, sorted by
 * upper-cased description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace Presenters.TelnelorBusinessUnitPresenters
{
    public class BusinessUnitAdvancedListPresenter : IPresenter<IEnumerable<TelnelorBusinessUnit>, List<TelnelorBusinessUnitAdvancedListItem>>, IOutputPort<IEnumerable<TelnelorBusinessUnit>>
    {
        public void Handle(IEnumerable<TelnelorBusinessUnit> response)
        {
            // EmployeeAdmin and Leader must be populated on every unit, because a null one throws
            // NullReferenceException. Sorting runs after Select, so it compares the upper-cased
            // text.
            Content = response.Select(p => new TelnelorBusinessUnitAdvancedListItem
            {
                Id = p.Id, Description = p.Description.ToUpper(), EmployeeAdmin = p.EmployeeAdmin.FullName.ToUpper(),
                Leader = p.Leader.FullName.ToUpper()
            }).OrderBy(p => p.Description).ToList();
        }

        public List<TelnelorBusinessUnitAdvancedListItem> Content { get; private set; }
    }
}
