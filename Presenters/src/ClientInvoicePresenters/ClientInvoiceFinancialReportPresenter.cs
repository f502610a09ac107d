/*
 * Turns a client invoice master into a financial report DTO with upper-cased header fields,
 * Section1 and Section2 lines mapped to list items, a Spanish month-and-year period label and a
 * per-project summary. Handle first builds and publishes Content, then groups every Section1 and
 * Section2 line by ProjectId into ProjectSummary entries. Section2 amounts include a markup. The
 * code strips it for the Section2 list items and the markup amount, but keeps it in TotalAmount
 * and the project totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceFinancialReportPresenter : IPresenter<ClientInvoiceMaster, ClientInvoiceFinancialReport>
    {
        public ClientInvoiceFinancialReport Content { get; private set; }

        public void Handle(ClientInvoiceMaster response)
        {
            // The markup amount takes the markup back out of the Section2 total: with a Section2
            // sum of 1150 and a markup value of 0.15, 1150 / 1.15 * 0.15 = 150. Each Section2 item
            // is divided by the markup value from that line's own InvoiceMaster, not the
            // response's. Period must start with four year digits followed by the month, so
            // "202403" gives MARZO / 2024. Shorter strings, or months outside 1–12, throw.
            var content = new ClientInvoiceFinancialReport
            {
                Id = response.Id,
                ClientName = response.ClientName.ToUpper(),
                PreviouslyWithCW = response.ClientBusiness?.Client?.PreviouslyWithCW,
                ClientRfc = response.ClientRfc.ToUpper(),
                ClientLegalAddress = response.ClientLegalAddress.GetString().ToUpper(),
                CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
                TotalAmount = response.Section1.Sum(p => p.Amount) + response.Section2.Sum(p => p.Amount),
                FinancialReportSection3MarkupDescription = response.FinancialReportSection3MarkupDescription?.ToUpper(),
                FinancialReportSection3MarkupValue = response.FinancialReportSection3MarkupValue,
                FinancialReportSection3MarkupAmount = response.Section2.Sum(p => p.Amount) / (decimal.One + response.FinancialReportSection3MarkupValue) * response.FinancialReportSection3MarkupValue,
                RequestDate = response.RequestedDate,
                Section1 = response.Section1.Select(p => new FinancialReportSection1ListItem
                {
                    Id = p.Id,
                    Description = p.Description.ToUpper(),
                    ProjectName = p.Project.ProjectName.ToUpper(),
                    AccountingId = p.Project.AccountingId.ToUpper(),
                    BusinessUnitName = p.BusinessUnitName.ToUpper(),
                    Amount = p.Amount
                }).ToList(),
                Section2 = response.Section2.Select(p => new FinancialReportSection2ListItem
                {
                    Id = p.Id,
                    SupplierName = p.Supplier.Name.ToUpper(),
                    Description = p.Description?.ToUpper(),
                    Invoice = p.Invoice?.ToUpper(),
                    InvoiceDate = p.InvoiceDate,
                    ProjectName = p.Project.ProjectName.ToUpper(),
                    Amount = p.Amount / (decimal.One + p.InvoiceMaster.FinancialReportSection3MarkupValue),
                    AccountingId = p.Project.AccountingId.ToUpper()
                }).ToList(),
                Period = new DateTime(Convert.ToInt32(response.Period.Substring(0, 4)),Convert.ToInt32(response.Period[4..]), 1).ToString("MMMM / yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper(),
                TelnelorIssuer = response.TelnelorIssuer?.Description.ToUpper()
            };
            Content = content;

            var projectData = new List<LocalProjectData>();
            // Both sections feed one list with their raw Amounts, Section1 lines first, so the
            // group order follows each project's first appearance.
            projectData.AddRange(response.Section1.Select(x => new LocalProjectData
            {
                ProjectId = x.ProjectId,
                ProjectAccountId = x.Project.AccountingId,
                Region = x.Project.Region?.Description,
                Amount = x.Amount
            }));
            projectData.AddRange(response.Section2.Select(x => new LocalProjectData
            {
                ProjectId = x.ProjectId,
                ProjectAccountId = x.Project.AccountingId,
                Region = x.Project.Region?.Description,
                Amount = x.Amount
            }));
            
            // Each ProjectId becomes one key, written as its decimal string. The account id and
            // region come from the group's first line, and the total is formatted as currency
            // under the current culture.
            foreach (var group in projectData.GroupBy(x => x.ProjectId))
            {
                Content.ProjectSummary.Add(group.Key.ToString(),
                    new List<string>
                    {
                        group.First().ProjectAccountId,
                        group.First().Region,
                        group.Sum(x => x.Amount).ToString("C")
                    });
            }

        }

        /// <summary>
        /// Flattened copy of one section line, used only for the project grouping above.
        /// </summary>
        private class LocalProjectData
        {
            public long ProjectId { get; set; }
            public string ProjectAccountId { get; init; }
            public string Region { get; init; }
            public decimal Amount { get; init; }
        }
    }
}
