/*
 * Deletes a client once it is known to exist and not be marked deleted, the acting user exists,
 * and no project, contract legal document or invoice request still references it. The repository
 * queues the removal, the unit of work commits it, and a ClientDeleteEvent with the client and the
 * acting employee's full name is published after that.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientUseCases.Notifications;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.RequestHandlers {
    using BELROREN.Domain.POCOEntities.Client;

    public class ClientDeleteInteractor : AsyncRequestHandler<ClientDeleteInputPort> {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public ClientDeleteInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator) {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDeleteInputPort request, CancellationToken cancellationToken) {
            try {
                // A client whose Status is already Deleted counts as missing, so a second delete
                // of the same client fails with the not-found message.
                var client = await _repository.SingleOrDefault<Client>(t => t.Id == request.ClientId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (client == null) {
                    throw new GeneralException("El registro no existe");
                }

                // Employee is loaded along with the user because the event published at the end
                // reads loggedUser.Employee.FullName.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null) {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // A project blocks deletion when it points at the client directly, or when any of
                // its legal documents belongs to one of the client's businesses.
                if (await _repository.Any<BELROREN.Domain.POCOEntities.Project.Project>(p => p.ClientId == request.ClientId || p.ClientLegalDocuments.Any(c=>c.ClientBusiness.ClientId == request.ClientId))) {
                    throw new GeneralException("El cliente está vinculado a un proyecto/contrato, no se puede eliminar.");
                }
                                
                if (await _repository.Any<ClientInvoiceMaster>(p => p.ClientBusiness.ClientId == request.ClientId)) {
                    throw new GeneralException("El cliente está vinculado a una solicitud de factura, no se puede eliminar.");
                }

                _repository.Delete(client);

                // The commit comes before the publish, so event handlers never see a deletion that
                // failed to save.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ClientDeleteEvent(client, loggedUser.Employee.FullName), cancellationToken);
            } catch (Exception ex) {
                // Every failure, including the GeneralExceptions raised above, is rewrapped here.
                // Callers get this generic message, with the specific reason passed along as
                // ex.Message.
                throw new GeneralException("Error al eliminar el cliente", ex.Message);
            }
        }
    }
}
