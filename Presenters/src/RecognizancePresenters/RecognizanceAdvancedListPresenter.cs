/*
 * Turns recognizances into rows for an advanced listing, newest request first, with most text
 * uppercased and the request date formatted for display. Content stays null until Handle runs and
 * is replaced on each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.Recognizance;

namespace Presenters.RecognizancePresenters;

public class RecognizanceAdvancedListPresenter : IPresenter<IEnumerable<Recognizance>, List<RecognizanceAdvancedListItem>>
{
    public void Handle(IEnumerable<Recognizance> response)
    {
        // Sorting runs on the entities before projection, so the order follows the RequestedDate
        // value and not the formatted Date text, which uses es-US month abbreviations in upper
        // case.
        Content = response.OrderByDescending(p => p.RequestedDate)
            .Select(p => new RecognizanceAdvancedListItem
            {
                Id = p.Id,
                Period = p.Period,
                BusinessUnitName = p.BusinessUnitName?.ToUpper(),
                ProjectName = p.Project.ProjectName?.ToUpper(),
                ClientBusiness = p.ClientBusiness.CommercialName.ToUpper(),
                CurrencyType = p.CurrencyType.ShortDescription.ToUpper(),
                Amount = p.Amount,
                Date = p.RequestedDate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                StatusId = (byte)p.Status,
                Status = p.Status.GetDescription()
            }).ToList();
    }

    public List<RecognizanceAdvancedListItem> Content { get; private set; }
}
