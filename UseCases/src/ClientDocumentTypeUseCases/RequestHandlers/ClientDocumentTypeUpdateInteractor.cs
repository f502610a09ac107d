/*
 * Updates a client document type for a MediatR request. It loads the non-deleted record by id,
 * checks that the logged-in user is also present and not deleted, then overwrites the description
 * and required flag. It saves through the unit of work and publishes an update event carrying the
 * user's employee full name.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Threading.Tasks;
using UseCases.ClientDocumentTypeUseCases.Notifications;
using UseCases.ClientDocumentTypeUseCases.Requests;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    public class ClientDocumentTypeUpdateInteractor : AsyncRequestHandler<ClientDocumentTypeUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentTypeUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDocumentTypeUpdateInputPort request, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                // Deleted records count as missing, so updating one ends in the not-found
                // exception.
                var clientDocumentType = await _repository.SingleOrDefault<ClientDocumentType>(t => t.Id == request.ClientDocumentType.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (clientDocumentType is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Employee is included because the event published after saving reads its
                // FullName.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(s => s.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Surrounding spaces are dropped, so " Cedula " is stored as "Cedula".
                clientDocumentType.Description = request.ClientDocumentType.Description.Trim();
                // A null Required in the request is stored as false rather than leaving the old
                // value.
                clientDocumentType.Required = request.ClientDocumentType.Required ?? false;

                _repository.Update(clientDocumentType);
                await _unitOfWork.SaveChangesAsync();
                // Publishing comes after SaveChangesAsync, so handlers only run once the change is
                // saved.
                await _mediator.Publish(new ClientDocumentTypeUpdateEvent(clientDocumentType, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure, including the two GeneralExceptions above, reaches callers as
                // this one, with the original message passed as the second argument.
                throw new GeneralException("Error al actualizar el registro", ex.Message);
            }
        }
    }
}
