/*
 * Builds the detail view of one supplier legal document, flattening its type, status, currency and
 * delivery lookups into uppercased text and its amounts into currency strings. Its payments become
 * list items with a period key and taxes derived from the document's rates. A pending-balance
 * message compares the document subtotal against the non-canceled payments. Attached files map to
 * the same DTO the file list presenter produces. Handle must run before Content is read.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using UseCasesDTOs.ProjectSupplierLegalDocument;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Presenters.ProjectSupplierLegalDocumentPresenters
{
    public class ProjectSupplierLegalDocumentSelectPresenter : IPresenter<ProjectSupplierLegalDocument, ProjectSupplierLegalDocumentSelect>
    {
        /// <summary>
        /// Stays null until Handle succeeds.
        /// </summary>
        public ProjectSupplierLegalDocumentSelect Content { get; private set; }

        /// <summary>
        /// Payments without an invoice detail or invoice show a fixed fallback status text.
        /// </summary>
        public void Handle(ProjectSupplierLegalDocument response)
        {
            // LegalDocumentType, LegalDocumentStatus, CurrencyType, SupplierPayments and Files are
            // dereferenced without checks and must be loaded; only DeliveryType falls back to "-".
            // Each payment Month needs at least three characters for the slice. Period joins the
            // year and the month number padded to two digits, so year 2024 with month 3 gives
            // 202403. IVA and OtherTaxes scale the payment subtotal by the document rates, e.g.
            // 500 at 0.16 gives 80. The balance is SubTotal minus the non-canceled payments: 1000
            // less 400 and 700 gives -100, which takes the negative branch with the exceeded note;
            // exactly zero shows a fixed $0.00.
            ProjectSupplierLegalDocumentSelect selected = new()
            {
                Id = response.Id,
                Folio = response.Folio?.ToUpper(),
                LegalDocumentTypeId = response.LegalDocumentTypeId,
                LegalDocumentType = response.LegalDocumentType.Description?.ToUpper(),
                LegalDocumentStatusId = response.LegalDocumentStatusId,
                LegalDocumentStatus = response.LegalDocumentStatus.Description?.ToUpper(),
                Notes = response.Notes,
                RegisterDate = response.RegisterDate,
                IVARate = response.IVARate,
                OtherTaxesRate = response.OtherTaxesRate,
                CurrencyType = response.CurrencyType.ShortDescription?.ToUpper(),
                CurrencyTypeId = response.CurrencyTypeId,
                DocumentAmount = response.DocumentAmount,
                Subtotal = $"{response.SubTotal:C}",
                SubtotalUsd = $"{response.SubTotalUsd:C}",
                SubtotalMxn = $"{response.SubTotalMxn:C}",
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
                IsRefundable = response.IsRefundable,
                EstimatedStartDate = response.EstimatedStartDate,
                EstimatedEndDate = response.EstimatedEndDate,
                DeliveryTypeId = response.DeliveryTypeId,
                DeliveryType = response.DeliveryType?.Description.ToUpper() ?? "-",
                SupplierPayments = new ProjectSupplierPaymentAdvancedList
                {
                    SupplierPayments = response.SupplierPayments.Ordered()
                    .Select(p => new ProjectSupplierPaymentAdvancedListItem
                    {
                        Id = p.Id,
                        Month = $"{p.Month[..3].ToUpper()}. {p.Year}",
                        Period = $"{p.Year}" +
                        $"{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                        Concept = p.Concept?.ToUpper(),
                        Comments = p.Comments?.ToUpper(),
                        Status = p.Status.GetDescription(),
                        StatusId = (byte)p.Status,
                        SubTotal = p.SubTotal,
                        IVA = p.SubTotal * response.IVARate,
                        OtherTaxes = p.SubTotal * response.OtherTaxesRate,
                        InvoiceStatus = p.InvoiceDetail?.SupplierInvoice?.Status
                                .GetDescriptionForPayment().ToUpper() ?? "SIN FACTURA"
                    }).ToList(),
                    PendingBalance = (response.SubTotal - response.SupplierPayments
                     .Where(x => x.Status != PaymentStatusEnum.Canceled)
                     .Sum(p => p.SubTotal)) > 0
                    ? $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal)
                    :C}</span>"
                    : ((response.SubTotal - response.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal)) < 0
                    ? $"Saldo pendiente por programar: <span style='font-weight: 500;'>{response.SubTotal - response.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal):C}</span> Ha excedido el monto del contrato."
                    : "Saldo pendiente por programar: <span style='font-weight: 500;'>$0.00</span>"),
                },
                Files = response.Files.Select(f => new SupplierLegalDocumentFileDto
                {
                    Id = f.Id,
                    FileName = f.FileName,
                    FilePath = f.FilePath,
                    Comments = f.Comments
                }).ToList()
            };
            // Assigned only after the whole object is built, so a throw above leaves Content
            // unchanged.
            Content = selected;
        }
    }
}
