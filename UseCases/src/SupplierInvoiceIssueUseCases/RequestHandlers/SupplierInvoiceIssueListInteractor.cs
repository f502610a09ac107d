/*
 * Answers a SupplierInvoiceIssueListInputPort. The repository search keeps the issues whose
 * SupplierInvoiceId matches the request, and the result goes straight to the request's output port
 * without sorting or paging. Any failure is rethrown as a GeneralException that carries the
 * original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace UseCases.SupplierInvoiceIssueUseCases.RequestHandlers;

/// <summary>
/// Lists the observations of one supplier payment request.
/// </summary>
public class SupplierInvoiceIssueListInteractor : AsyncRequestHandler<SupplierInvoiceIssueListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public SupplierInvoiceIssueListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(SupplierInvoiceIssueListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The filter has no status condition, so issues are listed in whatever states the
            // repository returns them.
            var result = await _repository.Search<SupplierInvoiceIssue>(p => p.SupplierInvoiceId == request.SupplierInvoiceId);
            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            // Repository and presenter errors both end here, wrapped with the original message as
            // detail.
            throw new GeneralException("Error al listar las observaciones de la solicitud de pago a proveedor", ex.Message);
        }
    }
}
