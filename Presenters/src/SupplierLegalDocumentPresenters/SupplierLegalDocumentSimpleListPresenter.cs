/*
 * Projects a sequence of supplier legal documents into a list of items carrying id, file name,
 * path, order id and payment days, kept in input order.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierLegalDocument;

namespace Presenters.SupplierLegalDocumentPresenters;

public class SupplierLegalDocumentSimpleListPresenter : IPresenter<IEnumerable<SupplierLegalDocument>, List<SupplierLegalDocumentSimpleListItem>>, IOutputPort<IEnumerable<SupplierLegalDocument>>
{
    public void Handle(IEnumerable<SupplierLegalDocument> response)
    {
        // ToList enumerates the response inside Handle, so Content is a finished list rather than
        // a deferred query. An empty input yields an empty list, not null.
        Content = response.Select(p => new SupplierLegalDocumentSimpleListItem
        {
            Id = p.Id,
            FileName = p.FileName,
            FilePath = p.FilePath,
            OrderId = p.OrderId,
            PaymentDays = p.PaymentDays
        }).ToList();
    }

    public List<SupplierLegalDocumentSimpleListItem> Content { get; private set; } = null!;
}
