/*
 * Runs one read-repository search that filters ClientInvoiceIssue by ClientInvoiceId and hands the
 * result straight to the request's output port. Any failure is rethrown as GeneralException, with
 * the original message attached.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceIssueUseCases.Notifications;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.RequestHandlers;

/// <summary>
/// Lists the observations of one client invoice request.
/// </summary>
public class ClientInvoiceIssueAdvancedListInteractor : AsyncRequestHandler<ClientInvoiceIssueAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceIssueAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceIssueAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Filters on the foreign key alone, with no include specification; the invoice itself
            // is never checked for existence.
            var result = await _repository.Search<ClientInvoiceIssue>(p => p.ClientInvoiceId == request.ClientInvoiceId);
            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            // The original exception's message is passed as the second constructor argument.
            throw new GeneralException("Error al listar las observaciones de la solicitud de factura", ex.Message);
        }
    }
}
