/*
 * Handles the by-id request for one client invoice detail. The read repository looks the detail up
 * with its InvoiceMaster loaded, and the found entity goes to the output port carried in the
 * request. A missing record and any other failure leave through the same catch.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.RequestHandlers;

/// <summary>
/// Fetches one line of a client invoice request by id and passes it to the output port.
/// </summary>
public class ClientInvoiceDetailByIdInteractor : AsyncRequestHandler<ClientInvoiceDetailByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceDetailByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceDetailByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // InvoiceMaster is included so the output port receives the detail with its parent
            // invoice already loaded.
            var detail = await _repository.SingleOrDefault<ClientInvoiceDetail>(p => p.Id == request.ClientInvoiceDetailId,
                new IncludeSpecificationBase<ClientInvoiceDetail>(p => p.InvoiceMaster));
            if (detail is null)
            {
                throw new GeneralException("El registro no existe");
            }
            request.OutputPort.Handle(detail);
        }
        catch (Exception ex)
        {
            // The not-found exception thrown above is caught here too, so its text arrives as the
            // second argument.
            throw new GeneralException("Error al obtener el concepto de la solicitud de factura", ex.Message);
        }
    }
}
