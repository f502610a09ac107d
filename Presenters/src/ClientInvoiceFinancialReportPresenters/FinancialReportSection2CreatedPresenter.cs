/*
 * Turns a newly stored Section2 entry into a dictionary with its Id and a fixed Spanish-language
 * confirmation message. This is all Handle produces.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;

namespace Presenters.ClientInvoiceFinancialReportPresenters;

public class FinancialReportSection2CreatedPresenter : IPresenter<FinancialReportSection2, IDictionary<string, object>>
{
    public IDictionary<string, object> Content { get; private set; }

    public void Handle(FinancialReportSection2 response)
    {
        Content = new Dictionary<string, object>
        {
            { "Id", response.Id },
            { "Message", "Se ha registrado el concepto de la sección 2 del RF correctamente" }
        };
    }
}
