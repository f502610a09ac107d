/*
 * Changes the description of one observation. After loading the observation and validating the
 * acting user, it compares the old and new descriptions case-insensitively, ignoring surrounding
 * whitespace. Only a real difference assigns the new text, saves and publishes
 * ClientInvoiceIssueUpdateEvent. Errors, including a missing observation or user, are rewrapped as
 * GeneralException.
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
/// Changes the description of an observation of a client invoice request; an unchanged
/// description saves nothing.
/// </summary>
public class ClientInvoiceIssueUpdateInteractor : AsyncRequestHandler<ClientInvoiceIssueUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceIssueUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceIssueUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The id comes from the DTO inside the request, not from a separate request field.
            var clientInvoiceIssue = await _repository.SingleOrDefault<ClientInvoiceIssue>(p => p.Id == request.ClientInvoiceIssue.Id, new IncludeSpecificationBase<ClientInvoiceIssue>(x => x.ClientInvoice));
            if (clientInvoiceIssue is null)
            {
                throw new GeneralException("El registro no existe");
            }

            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // Example: stored " Late fee" and incoming "late FEE " both normalize to "late fee",
            // so nothing is saved or published; "Late fee." differs and is written. A null
            // description on either side throws inside ToLower and ends in the catch.
            if (clientInvoiceIssue.Description.ToLower().Trim() != request.ClientInvoiceIssue.Description.ToLower().Trim())
            {
                // The incoming text is stored as sent, keeping its original case and spacing.
                clientInvoiceIssue.Description = request.ClientInvoiceIssue.Description;
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientInvoiceIssueUpdateEvent(clientInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar la observación de la solicitud de factura", ex.Message);
        }
    }
}
