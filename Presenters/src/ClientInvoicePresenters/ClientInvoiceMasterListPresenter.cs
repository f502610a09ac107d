/*
 * Turns client invoice masters into summary list items, one per invoice, and stores them in
 * Content newest first. Each item joins the distinct project names of both sections and sums the
 * detail subtotals. It falls back to the parsed requested date when there is no issue date.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters;

public class ClientInvoiceMasterListPresenter : IPresenter<IEnumerable<ClientInvoiceMaster>, List<ClientInvoiceMasterListItem>>
{
    public List<ClientInvoiceMasterListItem> Content { get; private set; }

    public void Handle(IEnumerable<ClientInvoiceMaster> response)
    {
        var content = new List<ClientInvoiceMasterListItem>();

        foreach (var item in response)
        {
            // Lines without a project contribute a null name; Distinct collapses repeated names,
            // nulls included, and string.Join writes a null as an empty entry.
            var projects = item.Section1.Select(x => x.Project?.ProjectName).ToList();

            if (item.Section2.Any())
                projects.AddRange(item.Section2.Select(x => x.Project?.ProjectName));

            content.Add(new ClientInvoiceMasterListItem
            {
                Id = item.Id,
                InvoiceNumber = item.InvoiceNumber?.ToUpper(),
                ClientBusiness = item.ClientName.ToUpper(),
                Projects = string.Join(", ", projects.Distinct()),
                CurrencyType = item.CurrencyType.ShortDescription.ToUpper(),
                Amount = item.Details.Sum(d => d.Subtotal),
                InvoiceDate = item.IssuedDate ?? Convert.ToDateTime(item.RequestedDate),
                StatusId = (byte)item.Status,
                Status = item.Status.GetDescription(),
                Period = item.Period
            });
        }

        // Content is assigned only after the whole input has been read. Items with equal
        // InvoiceDate keep their input order because OrderByDescending is a stable sort.
        Content = [.. content.OrderByDescending(x => x.InvoiceDate)];
    }
}
