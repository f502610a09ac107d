using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for generating client invoice report
    /// </summary>
    /// <param name="ClientInvoiceId">ID of the client invoice to generate report for</param>
    public record ClientInvoiceReportInputPort(
        int ClientInvoiceId,
        IOutputPort<ClientInvoiceMaster> OutputPort
    ) : IRequest;
}
