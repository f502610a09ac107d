/*
 * Converts one business unit into select data that carries both the upper-cased names of its admin
 * employee and leader and their ids. A view can then show the names and keep the keys.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace Presenters.TelnelorBusinessUnitPresenters
{
    public class BusinessUnitSelectPresenter : IPresenter<TelnelorBusinessUnit, TelnelorBusinessUnitSelectData>, IOutputPort<TelnelorBusinessUnit>
    {
        public void Handle(TelnelorBusinessUnit response)
        {
            // Either related employee being null throws NullReferenceException.
            Content = new TelnelorBusinessUnitSelectData
            {
                Id = response.Id, Description = response.Description.ToUpper(),
                EmployeeAdmin = response.EmployeeAdmin.FullName.ToUpper(),
                EmployeeAdminId = response.EmployeeAdminId, Leader = response.Leader.FullName.ToUpper(),
                LeaderId = response.LeaderId
            };
        }

        public TelnelorBusinessUnitSelectData Content { get; private set; }
    }
}
