/*
 * Turns a set of client legal documents into rows for an advanced list view. Handle projects each
 * document to a row, upper-casing its text fields, and stores the list in Content, which stays
 * null until Handle has run.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace Presenters.ProjectClientLegalDocumentPresenters;

public class ProjectClientLegalDocumentAdvancedListPresenter : IPresenter<IEnumerable<ProjectClientLegalDocument>, List<ProjectClientLegalDocumentAdvancedListItem>>
{
    /// <summary>
    /// Status is kept twice, as its description and as its numeric value cast to a byte, and the
    /// refundable flag becomes the literal SI or NO.
    /// </summary>
    public void Handle(IEnumerable<ProjectClientLegalDocument> response) => Content = response.Select(d => new ProjectClientLegalDocumentAdvancedListItem
    {
        Id = d.Id,
        Folio = d.Folio?.ToUpper(),
        LegalDocumentStatus = d.DocumentLegalStatus.Description?.ToUpper(),
        CurrencyType = d.CurrencyType.ShortDescription?.ToUpper(),
        Subtotal = d.SubTotal,
        SubTotalMxn = d.SubTotalMxn,
        SubTotalUsd = d.SubTotalUsd,
        IVA = d.SubTotalUsd * d.IVARate,
        OtherTaxes = d.SubTotalUsd * d.OtherTaxesRate,
        Status = d.Status.GetDescription(),
        StatusId = (byte)d.Status,
        IsRefundable = d.IsRefundable ? "SI" : "NO"
    }).ToList();

    public List<ProjectClientLegalDocumentAdvancedListItem> Content { get; private set; }
}
