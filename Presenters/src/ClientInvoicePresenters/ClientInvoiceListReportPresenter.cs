/*
 * Flattens client invoice masters into report rows, grouped by project within each invoice's
 * Section1 and Section2 lines. For every project group, Handle may emit an outstanding-balance
 * row, when the invoice has no payments or is not fully paid. It also emits one row per recorded
 * payment, scaling the project's amount by that payment's share of the invoice total. Taxes,
 * currency conversions and a Spanish status label are derived for each row. The accumulated rows
 * are then sorted into Content, which each Handle call rebuilds from scratch.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters;

public class ClientInvoiceListReportPresenter : IPresenter<ICollection<ClientInvoiceMaster>, List<ClientInvoiceReportItemDto>>
{
    /// <summary>
    /// Starts as an empty list, so reading Content before any Handle call yields no rows rather
    /// than null.
    /// </summary>
    public List<ClientInvoiceReportItemDto> Content { get; private set; } = [];

    public void Handle(ICollection<ClientInvoiceMaster> response)
    {
        // Cleared first so that a second Handle call does not append to the rows produced by the
        // previous one.
        Content = [];

        foreach (var item in response)
        {
            // Several Section1 lines with the same ProjectId collapse into one group: the Project
            // comes from the group's first line and the amounts are summed, so lines of 150 and
            // 250 for one project give a single group with Amount 400.
            var section1GroupedByProject = item.Section1
                .GroupBy(x => x.ProjectId)
                .Select(g => new
                {
                    Project = g.First().Project,
                    Amount = g.Sum(x => x.Amount)
                })
                .ToList();

            // Both totals are rounded to two decimals before the paid-versus-total comparison
            // below. invoiceTotal is also the divisor for every payment share, so decimal division
            // throws DivideByZeroException if it is zero while the invoice has payments.
            var invoiceTotal = Math.Round(item.Details.Sum(x => x.Total), 2);

            var invoicePayed = Math.Round(item.Payments.Sum(x => x.InvoicePayed), 2);

            foreach (var section1Item in section1GroupedByProject)
            {
                // An outstanding row is emitted when nothing has been paid or the rounded payments
                // still fall short of the rounded total; a fully paid invoice yields payment rows
                // only.
                if (item.Payments.Count == 0 || invoicePayed < invoiceTotal)
                {
                    // Period is read as a year from its first four characters and a month from the
                    // rest, so "202403" gives Year 2024 and Month 3; a shorter or non-numeric
                    // Period makes the range or Convert calls throw. EstimatedPaymentDate adds the
                    // project's payment terms in days to the issue date and stays null when there
                    // is no issue date.
                    var model = new ClientInvoiceReportItemDto
                    {
                        InvoiceId = item.Id,
                        Year = Convert.ToInt16(item.Period[0..4]),
                        Month = Convert.ToByte(item.Period[4..^0]),
                        RequestedBy = item.RequestedByEmployee?.FullName.ToUpper(),
                        BusinessUnit = section1Item.Project?.TelnelorBusinessUnit?.Description.ToUpper(),
                        IssuedBy = item.TelnelorIssuer?.ShortName.ToUpper(),
                        ProjectWdName = section1Item.Project?.NameWd?.ToUpper(),
                        ProjectName = section1Item.Project?.ProjectName.ToUpper(),
                        Client = item.ClientName.ToUpper(),
                        ClientRfc = item.ClientRfc.ToUpper(),
                        InvoiceNumber = item.InvoiceNumber?.ToUpper(),
                        IssuedDate = item.IssuedDate,
                        SentToClientDate = item.SentToClientDate,
                        ClientPaymentTerms = section1Item.Project.ClientPaymentTerms,
                        EstimatedPaymentDate = item.IssuedDate?.AddDays(section1Item.Project.ClientPaymentTerms),
                        Currency = item.CurrencyType.ShortDescription.ToUpper(),
                        Comments = item.Comments
                    };

                    // Cancellation states are checked before the payment state, so a cancelled or
                    // cancelling invoice gets that label even when it has partial payments.
                    if (item.Status is InvoiceStatusEnum.CancelPending or InvoiceStatusEnum.CancelApproved or InvoiceStatusEnum.CancelRequested)
                        model.Status = "EN CANCELACIÓN";
                    else if (item.Status == InvoiceStatusEnum.Canceled)
                        model.Status = "CANCELADO";
                    else if (item.Payments.Count == 0)
                    {
                        model.SubTotal = section1Item.Amount;
                        model.Status = "PENDIENTE";
                    }
                    else
                    {
                        // The row carries the unpaid fraction of the project amount: with
                        // invoiceTotal 1000 and invoicePayed 250, rate is 0.75, so a project
                        // amount of 400 gives SubTotal 300.
                        decimal rate = 1 - invoicePayed / invoiceTotal;
                        model.SubTotal = section1Item.Amount * rate;
                        model.Status = "PENDIENTE PARCIAL";
                    }

                    // Iva and OtherTaxes apply the invoice's rates to this row's SubTotal, and
                    // Total adds both to it. SubtotalMxn and TotalMxn keep the amount unchanged
                    // when CurrencyTypeId is 1; otherwise they multiply by UsdExchange and divide
                    // by MxnToUsdExchange, as in 100 * 2 / 0.5 = 400. The Usd fields multiply by
                    // UsdExchange alone.
                    model.Iva = model.SubTotal * item.IvaRate;
                    model.OtherTaxes = model.SubTotal * item.OtherTaxesRate;
                    model.Total = model.SubTotal + model.Iva + model.OtherTaxes;
                    model.SubtotalMxn = item.CurrencyTypeId == 1 ? model.SubTotal : (model.SubTotal * item.UsdExchange) / item.MxnToUsdExchange;
                    model.SubTotalUsd = model.SubTotal * item.UsdExchange;
                    model.TotalMxn = item.CurrencyTypeId == 1 ? model.Total : (model.Total * item.UsdExchange) / item.MxnToUsdExchange;
                    model.TotalUsd = model.Total * item.UsdExchange;

                    Content.Add(model);
                }

                // Each payment produces its own row for this project, so an invoice with two
                // projects and three payments yields six payment rows, plus outstanding rows when
                // it is not fully paid.
                foreach (ClientInvoicePayment paymentItem in item.Payments)
                {
                    // This project's part of the payment follows the payment's fraction of the
                    // invoice total: a payment of 250 on a total of 1000 gives rate 0.25, so a
                    // project amount of 400 gets SubTotal 100.
                    decimal rate = paymentItem.InvoicePayed / invoiceTotal;

                    // An IsPayed payment below the invoice total is labelled PARCIAL and one at or
                    // above it PAGADO, while a payment not marked IsPayed shows PENDIENTE PARCIAL.
                    // PayComplementFileName keeps only the file name, without directory or
                    // extension, and is empty when no complement path is set.
                    var model = new ClientInvoiceReportItemDto
                    {
                        InvoiceId = item.Id,
                        Year = Convert.ToInt16(item.Period[0..4]),
                        Month = Convert.ToByte(item.Period[4..^0]),
                        RequestedBy = item.RequestedByEmployee?.FullName.ToUpper(),
                        BusinessUnit = section1Item.Project?.TelnelorBusinessUnit?.Description.ToUpper(),
                        IssuedBy = item.TelnelorIssuer?.ShortName.ToUpper(),
                        ProjectWdName = section1Item.Project?.NameWd?.ToUpper(),
                        ProjectName = section1Item.Project?.ProjectName.ToUpper(),
                        Client = item.ClientName.ToUpper(),
                        ClientRfc = item.ClientRfc.ToUpper(),
                        InvoiceNumber = item.InvoiceNumber?.ToUpper(),
                        IssuedDate = item.IssuedDate,
                        SentToClientDate = item.SentToClientDate,
                        ClientPaymentTerms = section1Item.Project.ClientPaymentTerms,
                        EstimatedPaymentDate = item.IssuedDate?.AddDays(section1Item.Project.ClientPaymentTerms),
                        Currency = item.CurrencyType.ShortDescription.ToUpper(),
                        SubTotal = section1Item.Amount * rate,
                        Status = paymentItem.IsPayed ? (invoiceTotal > Math.Round(paymentItem.InvoicePayed, 2) ? "PARCIAL" : "PAGADO") : "PENDIENTE PARCIAL",
                        PayDate = paymentItem.PaymentDate,
                        PayComplementFileName = string.IsNullOrWhiteSpace(paymentItem.PaymentComplementPdf) ? string.Empty : Path.GetFileNameWithoutExtension(paymentItem.PaymentComplementPdf),
                        Comments = item.Comments
                    };

                    // Same tax and currency derivation as for the outstanding row, applied to the
                    // payment's share.
                    model.Iva = model.SubTotal * item.IvaRate;
                    model.OtherTaxes = model.SubTotal * item.OtherTaxesRate;
                    model.Total = model.SubTotal + model.Iva + model.OtherTaxes;
                    model.SubtotalMxn = item.CurrencyTypeId == 1 ? model.SubTotal : (model.SubTotal * item.UsdExchange) / item.MxnToUsdExchange;
                    model.SubTotalUsd = model.SubTotal * item.UsdExchange;
                    model.TotalMxn = item.CurrencyTypeId == 1 ? model.Total : (model.Total * item.UsdExchange) / item.MxnToUsdExchange;
                    model.TotalUsd = model.Total * item.UsdExchange;

                    Content.Add(model);
                }
            }

            // Section2 is grouped and turned into rows in the same way as Section1, reusing
            // invoicePayed and invoiceTotal; a project present in both sections therefore gets
            // separate rows from each section.
            var section2GroupedByProject = item.Section2
                .GroupBy(x => x.ProjectId)
                .Select(g => new
                {
                    Project = g.First().Project,
                    Amount = g.Sum(x => x.Amount)
                })
                .ToList();

            foreach (var section2Item in section2GroupedByProject)
            {
                // Same outstanding-row condition as for the Section1 groups.
                if (item.Payments.Count == 0 || invoicePayed < invoiceTotal)
                {
                    var model = new ClientInvoiceReportItemDto
                    {
                        InvoiceId = item.Id,
                        Year = Convert.ToInt16(item.Period[0..4]),
                        Month = Convert.ToByte(item.Period[4..^0]),
                        RequestedBy = item.RequestedByEmployee?.FullName.ToUpper(),
                        BusinessUnit = section2Item.Project?.TelnelorBusinessUnit?.Description.ToUpper(),
                        IssuedBy = item.TelnelorIssuer?.ShortName.ToUpper(),
                        ProjectWdName = section2Item.Project?.NameWd?.ToUpper(),
                        ProjectName = section2Item.Project?.ProjectName.ToUpper(),
                        Client = item.ClientName.ToUpper(),
                        ClientRfc = item.ClientRfc.ToUpper(),
                        InvoiceNumber = item.InvoiceNumber?.ToUpper(),
                        IssuedDate = item.IssuedDate,
                        SentToClientDate = item.SentToClientDate,
                        ClientPaymentTerms = section2Item.Project.ClientPaymentTerms,
                        EstimatedPaymentDate = item.IssuedDate?.AddDays(section2Item.Project.ClientPaymentTerms),
                        Currency = item.CurrencyType.ShortDescription.ToUpper(),
                        Comments = item.Comments
                    };

                    if (item.Status is InvoiceStatusEnum.CancelPending or InvoiceStatusEnum.CancelApproved or InvoiceStatusEnum.CancelRequested)
                        model.Status = "EN CANCELACIÓN";
                    else if (item.Status == InvoiceStatusEnum.Canceled)
                        model.Status = "CANCELADO";
                    else if (item.Payments.Count == 0)
                    {
                        model.SubTotal = section2Item.Amount;
                        model.Status = "PENDIENTE";
                    }
                    else
                    {
                        // Unpaid fraction of the Section2 project amount, derived as in the
                        // Section1 branch.
                        decimal rate = 1 - invoicePayed / invoiceTotal;
                        model.SubTotal = section2Item.Amount * rate;
                        model.Status = "PENDIENTE PARCIAL";
                    }

                    model.Iva = model.SubTotal * item.IvaRate;
                    model.OtherTaxes = model.SubTotal * item.OtherTaxesRate;
                    model.Total = model.SubTotal + model.Iva + model.OtherTaxes;
                    model.SubtotalMxn = item.CurrencyTypeId == 1 ? model.SubTotal : (model.SubTotal * item.UsdExchange) / item.MxnToUsdExchange;
                    model.SubTotalUsd = model.SubTotal * item.UsdExchange;
                    model.TotalMxn = item.CurrencyTypeId == 1 ? model.Total : (model.Total * item.UsdExchange) / item.MxnToUsdExchange;
                    model.TotalUsd = model.Total * item.UsdExchange;

                    Content.Add(model);
                }

                foreach (ClientInvoicePayment paymentItem in item.Payments)
                {
                    // Payment share of the Section2 project amount: 250 paid of 1000 on a project
                    // amount of 200 gives SubTotal 50.
                    decimal rate = paymentItem.InvoicePayed / invoiceTotal;

                    var model = new ClientInvoiceReportItemDto
                    {
                        InvoiceId = item.Id,
                        Year = Convert.ToInt16(item.Period[0..4]),
                        Month = Convert.ToByte(item.Period[4..^0]),
                        RequestedBy = item.RequestedByEmployee?.FullName.ToUpper(),
                        BusinessUnit = section2Item.Project?.TelnelorBusinessUnit?.Description.ToUpper(),
                        IssuedBy = item.TelnelorIssuer?.ShortName.ToUpper(),
                        ProjectWdName = section2Item.Project?.NameWd?.ToUpper(),
                        ProjectName = section2Item.Project?.ProjectName.ToUpper(),
                        Client = item.ClientName.ToUpper(),
                        ClientRfc = item.ClientRfc.ToUpper(),
                        InvoiceNumber = item.InvoiceNumber?.ToUpper(),
                        IssuedDate = item.IssuedDate,
                        SentToClientDate = item.SentToClientDate,
                        ClientPaymentTerms = section2Item.Project.ClientPaymentTerms,
                        EstimatedPaymentDate = item.IssuedDate?.AddDays(section2Item.Project.ClientPaymentTerms),
                        Currency = item.CurrencyType.ShortDescription.ToUpper(),
                        SubTotal = section2Item.Amount * rate,
                        Status = paymentItem.IsPayed ? (invoiceTotal > Math.Round(paymentItem.InvoicePayed, 2) ? "PARCIAL" : "PAGADO") : "PENDIENTE PARCIAL",
                        PayDate = paymentItem.PaymentDate,
                        PayComplementFileName = string.IsNullOrWhiteSpace(paymentItem.PaymentComplementPdf) ? string.Empty : Path.GetFileNameWithoutExtension(paymentItem.PaymentComplementPdf),
                        Comments = item.Comments
                    };

                    model.Iva = model.SubTotal * item.IvaRate;
                    model.OtherTaxes = model.SubTotal * item.OtherTaxesRate;
                    model.Total = model.SubTotal + model.Iva + model.OtherTaxes;
                    model.SubtotalMxn = item.CurrencyTypeId == 1 ? model.SubTotal : (model.SubTotal * item.UsdExchange) / item.MxnToUsdExchange;
                    model.SubTotalUsd = model.SubTotal * item.UsdExchange;
                    model.TotalMxn = item.CurrencyTypeId == 1 ? model.Total : (model.Total * item.UsdExchange) / item.MxnToUsdExchange;
                    model.TotalUsd = model.Total * item.UsdExchange;

                    Content.Add(model);
                }
            }
        }

        // Rows are sorted with the newest Year and Month first, then by InvoiceId. Within an
        // invoice they follow PayDate order, and rows whose PayDate is null, which includes the
        // outstanding rows since they never set it, go after dated ones because a date fifty years
        // ahead is substituted. ProjectName breaks the remaining ties.
        Content = [.. Content
            .OrderByDescending(x => x.Year)
            .ThenByDescending(x => x.Month)
            .ThenBy(x => x.InvoiceId)
            .ThenBy(x => x.PayDate ?? DateTime.Today.AddYears(50))
            .ThenBy(x => x.ProjectName)];
    }
}
