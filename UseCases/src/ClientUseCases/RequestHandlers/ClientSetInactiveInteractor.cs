/*
 * Deactivates a client and records why. After loading the non-deleted client and the acting user
 * with Employee, it appends an HTML note stamped with the current date and the employee's name,
 * sets Status to Inactive, saves, and publishes a ClientSetInactiveEvent. A client that is already
 * Inactive gets no note, no save and no event.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientUseCases.Notifications;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.RequestHandlers {
    using BELROREN.Domain.POCOEntities.Client;

    public class ClientSetInactiveInteractor : AsyncRequestHandler<ClientSetInactiveInputPort> {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public ClientSetInactiveInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator) {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }


        protected override async Task Handle(ClientSetInactiveInputPort request, CancellationToken cancellationToken) {
            try {
                var client = await _repository.SingleOrDefault<Client>(t => t.Id == request.ClientId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (client == null) {
                    throw new GeneralException("El registro no existe");
                }

                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null) {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // Deleted clients are already filtered out by the query, so the Deleted branch of
                // this pattern only matters if that filter changes.
                if (!(client.Status is GeneralStatusEnum.Inactive or GeneralStatusEnum.Deleted)) {
                    // The employee name and the free-text notes are HTML-encoded because the
                    // result is stored as markup. The date comes from DateTime.Now and uses the
                    // current culture's month abbreviation.
                    var notes = $"<p><span style='font-weight:500; font-style: italic;'>{DateTime.Now.ToString("dd MMM yyyy")} - Inactivado por {WebUtility.HtmlEncode(loggedUser.Employee.FullName.Trim())}: </span>{WebUtility.HtmlEncode(request.Notes)}</p>";

                    // Notes accumulate, one paragraph per deactivation, instead of being replaced.
                    client.Notes += notes;
                    client.Status = GeneralStatusEnum.Inactive;
                    _repository.Update(client);
                    await _unitOfWork.SaveChangesAsync();

                    await _mediator.Publish(new ClientSetInactiveEvent(client, loggedUser.Employee.FullName), cancellationToken);
                }
            } catch (Exception ex) {
                // Any failure is rewrapped with this message, and the original message is passed
                // along.
                throw new GeneralException("Error al activar el cliente", ex.Message);
            }
        }
    }
}
