/*
 * Builds the detail view of one supplier invoice. Handle copies its supplier, tax, currency,
 * status and document fields into a SupplierInvoiceSelectData stored in Content, uppercasing most
 * text and rendering dates as "dd MMM yyyy" strings in the es-US culture. Content stays unset
 * until Handle runs.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierInvoice;

namespace Presenters.SupplierInvoicePresenters;

public class SupplierInvoiceSelectPresenter : IPresenter<SupplierInvoice, SupplierInvoiceSelectData>
{
    public SupplierInvoiceSelectData Content { get; private set; }

    public void Handle(SupplierInvoice response)
    {
        // Missing dates and a missing GrNumber become "-", and RequestedDate is the only date that
        // is uppercased. CountryId takes its type's default when the address has none.
        // EstimatedPaymentDate matches the list's due date: IssuedDate plus the largest detail
        // PaymentDays, so 30 and 45 give the issue date plus 45. LastStatusChangeDate is formatted
        // directly, with no "-" fallback.
        var data = new SupplierInvoiceSelectData
        {
            Id = response.Id,
            SupplierId = response.SupplierId,
            Supplier = response.SupplierName.ToUpper(),
            SupplierRfc = response.SupplierRfc.ToUpper(),
            SupplierLegalAddress = response.SupplierLegalAddress.GetString().ToUpper(),
            CountryId = response.SupplierLegalAddress.CountryId.GetValueOrDefault(),
            IvaRate = response.IvaRate,
            OtherTaxesRate = response.OtherTaxesRate,
            CurrencyTypeId = response.CurrencyTypeId,
            CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
            StatusId = (byte)response.Status,
            Status = response.Status.GetDescription(),
            RequestedByEmployee = response.RequestedByEmployee.FullName.ToUpper(),
            RequestedDate = response.RequestedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
            InvoiceNumber = response.InvoiceNumber?.ToUpper(),
            InvoicePdf = response.InvoicePdf,
            InvoiceXml = response.InvoiceXml,
            IssuedDate = response.IssuedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")) ?? "-",
            PaymentDate = response.PaymentDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")) ?? "-",
            Comments = response.Comments?.ToUpper(),
            TotalDetails = response.Details.Sum(p => p.Amount),
            Period = response.Period,
            GrNumber = response.GrNumber.HasValue ? response.GrNumber.Value.ToString() : "-",
            IsPmSupplier = response.IsPmSupplier,
            EstimatedPaymentDate = response.IssuedDate?
                .AddDays(response.Details.Max(d => d.PaymentDays))
                .ToString("dd MMM yyyy", new CultureInfo("es-US")) ?? "-",
            LastStatusChangeDate = response.LastStatusChangeDate
                .ToString("dd MMM yyyy", new CultureInfo("es-US")),
        };
        Content = data;
    }
}
