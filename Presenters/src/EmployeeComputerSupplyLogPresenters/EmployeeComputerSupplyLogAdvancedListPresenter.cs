/*
 * Turns computer supply log entries into list rows sorted newest first, with the date rendered as
 * upper-case text.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeComputerSupplyLog;
using System.Linq;

using System;
using System.Globalization;

namespace Presenters.EmployeeComputerSupplyLogPresenters
{
    public class EmployeeComputerSupplyLogAdvancedListPresenter : IPresenter<IEnumerable<EmployeeComputerSupplyLog>, List<EmployeeComputerSupplyLogListItem>>
    {
        public List<EmployeeComputerSupplyLogListItem> Content { get; private set; }

        public void Handle(IEnumerable<EmployeeComputerSupplyLog> response)
        {
            // The sort runs on the DateTime value before it is formatted, so rows come out in time
            // order rather than in alphabetical order of the formatted strings.
            Content = response
                      .OrderByDescending(t => t.DateTime)
                      .Select(t => new EmployeeComputerSupplyLogListItem
                      {
                          Id = t.Id,
                          ComputerSupplier = t.ComputerSupply.ToUpper(),
                          DateTime = t.DateTime.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper()
                      })
                      .ToList();
        }
    }
}
