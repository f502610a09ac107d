/*
 * Changes the description of an existing ClientAcceptanceBy record for the logged-in user, then
 * announces the change through MediatR. The record is loaded first, then the user together with
 * its Employee. The description is trimmed and set directly on the loaded entity. SaveChangesAsync
 * is called without any explicit update call, and the event is published only after the save
 * completes.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using UseCasesDTOs.ClientAcceptance;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Notifications;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers
{
    public class ClientAcceptanceUpdateInteractor : AsyncRequestHandler<ClientAcceptanceUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientAcceptanceUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientAcceptanceUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only Deleted records count as missing, so inactive records can still be edited.
                var clientAcceptance = await _repository.SingleOrDefault<ClientAcceptanceBy>(t => t.Id == request.ClientAcceptance.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (clientAcceptance == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Employee is included so that its FullName can be put on the published event.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                clientAcceptance.Description = request.ClientAcceptance.Description.Trim();

                await _unitOfWork.SaveChangesAsync();
                // If publishing throws, the save has already been committed.
                await _mediator.Publish(new ClientAcceptanceUpdateEvent(clientAcceptance, loggedUser.Employee!.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // The "not found" and "invalid user" errors above are also caught here, so they
                // reach the caller under this message with their own text as the detail.
                throw new GeneralException("Error al actualizar el medio de aceptación", ex.Message);
            }
        }
    }
}
