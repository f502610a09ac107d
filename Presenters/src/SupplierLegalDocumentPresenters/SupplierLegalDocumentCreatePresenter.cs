/*
 * Turns a newly created supplier legal document into a two-entry dictionary holding its Id and a
 * fixed Spanish "record created successfully" message.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;

namespace Presenters.SupplierLegalDocumentPresenters;

public class SupplierLegalDocumentCreatePresenter : IPresenter<SupplierLegalDocument, IDictionary<string, object>>, IOutputPort<SupplierLegalDocument>
{ 
    public void Handle(SupplierLegalDocument response)
    {
        Content = new Dictionary<string, object> { { "Id", response.Id }, { "Message", $"Se ha creado el registro correctamente" } };
    }

    /// <summary>
    /// Starts as null and is only set by Handle, so Handle must run before Content is read.
    /// </summary>
    public IDictionary<string, object> Content { get; private set; } = null!;
}
