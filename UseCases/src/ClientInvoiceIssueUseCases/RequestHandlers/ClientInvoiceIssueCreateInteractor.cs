/*
 * Registers a new observation on a client invoice request. The handler checks that the invoice
 * exists and that the acting user exists and is not deleted. It then builds a ClientInvoiceIssue
 * linked to that invoice and stamped with the user's employee name. Finally it creates the
 * observation, saves it and publishes ClientInvoiceIssueCreateEvent, in that order. Every failure,
 * including the validation ones, leaves as a GeneralException wrapping the inner message.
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
/// Registers an observation on a client invoice request, authored by the signed-in user.
/// </summary>
public class ClientInvoiceIssueCreateInteractor : AsyncRequestHandler<ClientInvoiceIssueCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceIssueCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceIssueCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The invoice entity is fetched rather than just its id, so the new observation can
            // reference it through the ClientInvoice navigation.
            var clientInvoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId);
            if (clientInvoice is null)
            {
                throw new GeneralException("La solicitud de factura no es válida");
            }

            // Employee is included because its FullName becomes both RegisteredBy and the event's
            // author; a deleted user counts as not found.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no es válido");
            }

            ClientInvoiceIssue clientInvoiceIssue = new()
            {
                Description = request.ClientInvoiceIssue.Description,
                ClientInvoice = clientInvoice,
                RegisteredBy = loggedUser.Employee.FullName
            };

            await _repository.Create(clientInvoiceIssue);
            // Publishing follows the save, so notification handlers see a persisted observation; a
            // failed save throws before any event goes out.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientInvoiceIssueCreateEvent(clientInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al registrar una nueva observación de la solicitud de factura", ex.Message);
        }
    }
}
