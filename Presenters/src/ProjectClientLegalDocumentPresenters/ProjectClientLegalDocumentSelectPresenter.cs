/*
 * Turns a loaded legal document entity and its related records into one flat detail DTO for
 * display. A single Handle call does all the work. It copies ids and amounts, uppercases text, and
 * formats the three subtotals as currency strings in the current culture. It also projects the
 * files, payments, and client business with its documents into their own list DTOs. Lookups such
 * as type, status and currency become null when missing, and a missing client business id becomes
 * 0; the result is read afterward through Content.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientBusiness;
using UseCasesDTOs.ClientDocument;
using UseCasesDTOs.ProjectClientLegalDocument;
using UseCasesDTOs.ProjectClientPayment;

namespace Presenters.ProjectClientLegalDocumentPresenters
{
    /// <summary>
    /// Maps one legal document into its detail view: attached files, related payments with computed
    /// taxes and invoice status, and linked client documents.
    /// </summary>
    public class ProjectClientLegalDocumentSelectPresenter :
        IPresenter<ProjectClientLegalDocument, ProjectClientLegalDocumentSelect>
    {
        /// <summary>
        /// The null! initializer only silences the nullable-reference warning and assigns no
        /// object, so callers must run Handle before reading this.
        /// </summary>
        public ProjectClientLegalDocumentSelect Content { get; private set; } = null!;

        /// <summary>
        /// Each payment row is built from its month string and the document's rates. Month "enero"
        /// with year 2024 gives "ENE. 2024", and a month that GetMonthInt maps to 3 pads to period
        /// "202403". A subtotal of 1000 at IVA rate 0.16 gives IVA 160. Invoice status reads
        /// section 1 when IsRefundable is false and section 2 otherwise. It shows "ENTREGADA" only
        /// when that invoice is Delivered and has a sent-to-client date, else its uppercased
        /// payment status description. A null section makes the whole chain null, so the row falls
        /// back to "SIN FACTURA".
        /// </summary>
        public void Handle(ProjectClientLegalDocument response)
        {
            // Content is replaced on each Handle call; it stays null until the first call.
            Content = new ProjectClientLegalDocumentSelect
            {
                Id = response.Id,
                ProjectId = response.ProjectId,
                Folio = response.Folio?.ToUpper(),
                LegalDocumentTypeId = response.LegalDocumentTypeId,
                LegalDocumentType = response.LegalDocumentType?.Description?.ToUpper(),
                LegalDocumentStatusId = response.DocumentLegalStatusId,
                LegalDocumentStatus = response.DocumentLegalStatus?.Description?.ToUpper(),
                DocumentAmount = response.DocumentAmount,
                RegisterDate = response.RegisterDate,
                ClientBusinessId = response.ClientBusinessId ?? 0,
                CurrencyTypeId = response.CurrencyTypeId,
                CurrencyType = response.CurrencyType?.ShortDescription?.ToUpper(),
                IVARate = response.IVARate,
                OtherTaxesRate = response.OtherTaxesRate,
                Notes = response.Notes,
                IsRefundable = response.IsRefundable,
                ScopeStartDate = response.ScopeStartDate,
                ScopeEndDate = response.ScopeEndDate,
                QPersons = response.QPersons,
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
                Subtotal = $"{response.SubTotal:C}",
                SubTotalUsd = $"{response.SubTotalUsd:C}",
                SubTotalMxn = $"{response.SubTotalMxn:C}",
                Files = response.Files
                    .Select(f => new ClientLegalDocumentFileDto
                    {
                        Id = f.Id,
                        FileName = f.FileName,
                        FilePath = f.FilePath,
                        Comments = f.Comments,
                    })
                    .ToList(),
                ClientPayments = new ProjectClientPaymentAdvancedList { ClientPayments = response.ClientPayments.Ordered()
                    .Select(p => new ProjectClientPaymentAdvancedListItem
                    {
                        Id = p.Id,
                        Month = $"{p.Month.Substring(0, 3).ToUpper()}. {p.Year}",
                        Period = $"{p.Year}{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                        Concept = p.Concept?.ToUpper(),
                        Comments = p.Comments?.ToUpper(),
                        Status = p.Status.GetDescription(),
                        StatusId = (byte)p.Status,
                        SubTotal = p.SubTotal,
                        IVA = p.SubTotal * response.IVARate,
                        OtherTaxes = p.SubTotal * response.OtherTaxesRate,
                        InvoiceStatus = (response.IsRefundable == false
                            ? p.FinancialReportSection1?.InvoiceMaster.Status != InvoiceStatusEnum.Delivered || 
                              p.FinancialReportSection1?.InvoiceMaster.SentToClientDate == null 
                                ? p.FinancialReportSection1?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper()
                                : "ENTREGADA"
                            : p.FinancialReportSection2?.InvoiceMaster.Status != InvoiceStatusEnum.Delivered ||
                              p.FinancialReportSection2?.InvoiceMaster.SentToClientDate == null
                                ? p.FinancialReportSection2?.InvoiceMaster.Status.GetDescriptionForPayment().ToUpper()
                                : "ENTREGADA") ?? "SIN FACTURA",
                    })
                    .ToList() },
                ClientBusiness = response.ClientBusiness is null ? null : new ClientBusinessSelect
                {
                    Id = response.ClientBusiness.Id,
                    Name = response.ClientBusiness.CommercialName?.ToUpper(),
                    RFC = response.ClientBusiness.RFC?.ToUpper(),
                    FullAddress = response.ClientBusiness.Address?.GetString()?.ToUpper(),
                    Status = response.ClientBusiness.EntityStatus.GetDescription(),
                    StatusId = (byte)response.ClientBusiness.EntityStatus,
                    ClientTypeId = response.ClientBusiness.ClientTypeId,
                    ClientType = response.ClientBusiness.ClientType?.Description?.ToUpper(),
                    ClientIndustryId = response.ClientBusiness.ClientIndustryId,
                    ClientIndustry = response.ClientBusiness.ClientIndustry?.Description?.ToUpper(),
                    Documents = response.ClientBusiness.Documents
                    .Select(d => new ClientDocumentAdvancedListItem
                    {
                        Id = d.Id,
                        FileName = d.FileName,
                        FilePath = d.FilePath,
                        DocumentType = d.DocumentType.Description?.ToUpper(),
                        Description = d.Description?.ToUpper(),
                        Status = d.Status.GetDescription(),
                        StatusId = (byte)d.Status,
                    })
                    .ToList()
                }
            };
        }
    }
}
