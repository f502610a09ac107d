/*
 * Creates a client acceptance record on behalf of a logged-in user. It first confirms the user
 * exists and is not marked Deleted, then stores the new record as Active and commits it through
 * the unit of work. Last, it publishes a creation event that names the user's employee. Because
 * publishing comes after the save, a failed save raises before any event goes out.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using BELROREN.Domain.Enums;
using UseCases.ClientAcceptanceUseCases.Requests;
using UseCases.ClientAcceptanceUseCases.Notifications;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers;

public class ClientAcceptanceCreateInteractor : AsyncRequestHandler<ClientAcceptanceCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientAcceptanceCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ClientAcceptanceCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Employee is included so that its FullName is loaded for the event published at the
            // end.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x=>x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
            // The description is trimmed before storing, so "  Email " is saved as "Email".
            ClientAcceptanceBy clientAcceptance = new()
            {
                Description = request.ClientAcceptance.Description.Trim(),
                Status = GeneralStatusEnum.Active

            };
            await _repository.Create(clientAcceptance);
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientAcceptanceCreateEvent(clientAcceptance, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // The invalid-user GeneralException thrown above is also caught here. Callers
            // therefore see this outer message, with the inner message as detail.
            throw new GeneralException("Error al registrar un medio de aceptación", ex.Message);
        }
        
    }
}
