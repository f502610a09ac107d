/*
 * Answers a successful supplier invoice creation: Handle puts the new invoice's Id and a fixed
 * Spanish confirmation message into a dictionary stored as Content.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using UseCases._Common.Ports;

namespace Presenters.SupplierInvoicePresenters;

public class SupplierInvoiceCreatedPresenter : IPresenter<SupplierInvoice, IDictionary<string, object>>
{
    public IDictionary<string, object> Content { get; private set; }

    public void Handle(SupplierInvoice response)
    {
        Content = new Dictionary<string, object>
        {
            ["Id"] = response.Id,
            ["Message"] = "La solicitud de factura se ha registrado correctamente"
        };
    }
}
