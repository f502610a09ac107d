/*
 * Fetches one observation by id through the read repository and passes it to the output port. A
 * missing id raises GeneralException, which the catch below rewraps together with every other
 * failure.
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
/// Fetches one observation of a client invoice request by id.
/// </summary>
public class ClientInvoiceIssueByIdInteractor : AsyncRequestHandler<ClientInvoiceIssueByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceIssueByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceIssueByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // No include specification is passed, so unlike the write handlers this lookup does
            // not ask for the parent ClientInvoice.
            var issue = await _repository.SingleOrDefault<ClientInvoiceIssue>(p => p.Id == request.Id);
            if (issue is null)
            {
                throw new GeneralException("El registro no existe");
            }
            request.OutputPort.Handle(issue);
        }
        catch (Exception ex)
        {
            // The inner message, including the not-found text, travels as the second constructor
            // argument.
            throw new GeneralException("Error al obtener la observación de la solicitud de factura", ex.Message);
        }
    }
}
