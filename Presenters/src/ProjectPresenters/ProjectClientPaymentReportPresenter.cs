/*
 * Builds a client payment report for one project. Header totals are summed across all its client
 * legal documents, then one detail row is added per non-canceled client payment, linked to its
 * invoice. Each tax is subtotal times rate, and each total applies (1 + IVA rate + other taxes
 * rate). Detail rows are sorted by year and month name before the report is stored in Content.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters
{
	public class ProjectClientPaymentReportPresenter : IPresenter<Project, ReportClientPayment>
	{
		public ReportClientPayment Content { get; private set; }

		public void Handle(Project response)
		{
			// Billed and not-billed sums are grossed up with each document's own rates. For
			// example, a BilledTotalMxn of 1000 with IVA 0.16 and other taxes 0 gives 1160. A
			// project with no documents yields zeros.
			var data = new ReportClientPayment
			{
				ProjectName = response.ProjectName.ToUpper(),
				ClientName = response.Client.Name.ToUpper(),
				PaymentDue = response.ClientPaymentTerms,
				SubtotalMxn = response.ClientLegalDocuments.Sum(d => d.SubTotalMxn),
				SubtotalUsd = response.ClientLegalDocuments.Sum(d => d.SubTotalUsd),
				IvaMxn = response.ClientLegalDocuments.Sum(p => p.SubTotalMxn * p.IVARate),
				IvaUsd = response.ClientLegalDocuments.Sum(p => p.SubTotalUsd * p.IVARate),
				OtherTaxesMxn = response.ClientLegalDocuments.Sum(p => p.SubTotalMxn * p.OtherTaxesRate),
				OtherTaxesUsd = response.ClientLegalDocuments.Sum(p => p.SubTotalUsd * p.OtherTaxesRate),
				TotalMxn = response.ClientLegalDocuments.Sum(p => p.SubTotalMxn * (1 + p.IVARate + p.OtherTaxesRate)),
				TotalUsd = response.ClientLegalDocuments.Sum(p => p.SubTotalUsd * (1 + p.IVARate + p.OtherTaxesRate)),
				BilledMxn = response.ClientLegalDocuments.Sum(p => p.BilledTotalMxn * (1 + p.IVARate + p.OtherTaxesRate)),
				BilledUsd = response.ClientLegalDocuments.Sum(p => p.BilledTotalUsd * (1 + p.IVARate + p.OtherTaxesRate)),
				NotBilledMxn = response.ClientLegalDocuments.Sum(p => p.NotBilledTotalMxn * (1 + p.IVARate + p.OtherTaxesRate)),
				NotBilledUsd = response.ClientLegalDocuments.Sum(p => p.NotBilledTotalUsd * (1 + p.IVARate + p.OtherTaxesRate))
			};

			var list = new List<ReportClientPaymentDetail> { };

			foreach (var legalDoc in response.ClientLegalDocuments)
			{
				// Canceled payments are dropped, and payments with every other status produce a
				// row.
				var payments = legalDoc.ClientPayments.Where(x => x.Status != PaymentStatusEnum.Canceled);
				foreach (var item in payments)
				{
					// The section 1 invoice is chosen whenever that section exists, even if its
					// InvoiceMaster is null. Otherwise the section 2 invoice is used, or null when
					// neither section exists.
					var invoice = item.FinancialReportSection1 != null ? item.FinancialReportSection1?.InvoiceMaster : item.FinancialReportSection2?.InvoiceMaster;
					// Status is ENTREGADA only for a delivered invoice that also has a
					// sent-to-client date; otherwise it is the invoice status description, or SIN
					// FACTURA when there is no invoice. The invoice date prefers IssuedDate over
					// RequestedDate. The estimated payment date adds the project's payment terms,
					// in days, to the sent date. Period needs Month to have at least three
					// characters.
					list.Add(new ReportClientPaymentDetail
					{
						Month = item.Month,
						Year = item.Year,
						Period = $"{item.Month.Substring(0, 3)}. {item.Year}".ToUpper(),
						Concept = item.Concept.ToUpper(),
						Amount = item.SubTotal,
						Iva = item.SubTotal * legalDoc.IVARate,
						OtherTaxes = item.SubTotal * legalDoc.OtherTaxesRate,
						Total = item.SubTotal * (1 + legalDoc.IVARate + legalDoc.OtherTaxesRate),
						TotalUsd = item.SubTotalUsd * (1 + legalDoc.IVARate + legalDoc.OtherTaxesRate),
						TotalMxn = item.SubTotalMxn * (1 + legalDoc.IVARate + legalDoc.OtherTaxesRate),
						Currency = legalDoc.CurrencyType.ShortDescription.ToUpper(),
						Status = ((invoice != null && invoice.Status == InvoiceStatusEnum.Delivered) && invoice.SentToClientDate != null) ? "ENTREGADA" : invoice?.Status.GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA",
						InvoiceDate = (invoice?.IssuedDate != null) ? invoice.IssuedDate?.ToString(CultureInfo.CreateSpecificCulture("es-US")).ToUpper() : (invoice?.RequestedDate != null) ? invoice.RequestedDate?.ToString(CultureInfo.CreateSpecificCulture("es-US")).ToUpper() : null,
						InvoiceNumber = invoice?.InvoiceNumber?.ToUpper(),
						SentToClientDate = invoice?.SentToClientDate?.ToString(CultureInfo.CreateSpecificCulture("es-US")).ToUpper(),
						PaymentDateEstimated = invoice?.SentToClientDate?.AddDays(response.ClientPaymentTerms).ToString(CultureInfo.CreateSpecificCulture("es-US")).ToUpper(),
						PaymentDateReal = invoice?.Payments?.LastOrDefault()?.PaymentDate.ToString(CultureInfo.CreateSpecificCulture("es-US")).ToUpper(),
						Comments = invoice?.Comments?.ToUpper(),
						DocumentFolio = legalDoc.Folio?.ToUpper()
					});
				}
			}

			// Month holds a name, so it goes through GetMonthInt to sort by calendar order within
			// each year rather than alphabetically.
			data.PaymentList = list.OrderBy(p => p.Year).ThenBy(p => p.Month.ToUpper().GetMonthInt()).ToList();
			this.Content = data;
		}
	}
}
