using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.RequestHandlers;

/// <summary>
/// Lists the lines of one client invoice request. The invoice master is loaded with them because
/// the taxes and totals of each line read its rates.
/// </summary>
public class ClientInvoiceDetailAdvancedListInteractor : AsyncRequestHandler<ClientInvoiceDetailAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceDetailAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceDetailAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var details = await _repository.Search<ClientInvoiceDetail>(p => p.InvoiceMasterId == request.ClientInvoiceMasterId,
                new IncludeSpecificationBase<ClientInvoiceDetail>(p => p.InvoiceMaster));
            request.OutputPort.Handle(details);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los conceptos de la solicitud de factura", ex.Message);
        }
    }
}
