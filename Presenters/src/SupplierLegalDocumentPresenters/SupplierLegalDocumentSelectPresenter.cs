/*
 * Copies one supplier legal document into a SupplierLegalDocumentSelectData, field for field, with
 * no reformatting or upper-casing.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierLegalDocument;

namespace Presenters.SupplierLegalDocumentPresenters;

public class SupplierLegalDocumentSelectPresenter : IPresenter<SupplierLegalDocument, SupplierLegalDocumentSelectData>, IOutputPort<SupplierLegalDocument>
{
    public void Handle(SupplierLegalDocument response)
    {
        // Each call replaces Content with a new object built from this response, so only the most
        // recent document handled is kept.
        Content = new SupplierLegalDocumentSelectData
        {
            Id = response.Id,
            FileName = response.FileName,
            FilePath = response.FilePath,
            PaymentDays = response.PaymentDays,
            OrderId = response.OrderId,
        };
    }

    /// <summary>
    /// Holds null until Handle has been called once.
    /// </summary>
    public SupplierLegalDocumentSelectData Content { get; private set; } = null!;
}
