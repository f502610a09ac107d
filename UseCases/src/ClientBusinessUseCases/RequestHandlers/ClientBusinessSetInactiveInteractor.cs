/*
 * Inactivates one client business after checking that the business exists and that the logged user
 * exists and is not Deleted. An Active business gets a dated note appended and its status changed,
 * is saved through the unit of work, and a set-inactive event is published. Failures, including
 * the not-found checks, come back as a GeneralException with this handler's message.
 */
using System.Net;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers
{
    /// <summary>
    /// Moves an Active client business to Inactive and appends an HTML note with the date, the
    /// user and the reason.
    /// </summary>
    public class ClientBusinessSetInactiveInteractor : AsyncRequestHandler<ClientBusinessSetInactiveInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        /// <summary>
        /// The three collaborators are injected: the repository both reads and updates, and the
        /// unit of work commits.
        /// </summary>
        public ClientBusinessSetInactiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(ClientBusinessSetInactiveInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId);
                if (clientBusiness is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Employee is included because its FullName goes into both the note and the event.
                var loggedUser = await _repository.SingleOrDefault<User>
                 (
                     p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                     new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }
                // Only Active moves to Inactive; any other status is left as it is, with no save
                // and no event.
                if (clientBusiness.EntityStatus == ClientStatusEnum.Active)
                {
                    // Name and reason are HTML-encoded, so a reason of "<b>x</b>" is stored as
                    // "&lt;b&gt;x&lt;/b&gt;". The date uses local time and the current culture's
                    // month abbreviation, and a null Notes becomes just this paragraph.
                    clientBusiness.Notes += $"<p><span style='font-weight:500; font-style: italic;'>{DateTime.Now.ToString("dd MMM yyyy")} - Inactivado por {WebUtility.HtmlEncode(loggedUser.Employee.FullName.Trim())}: </span>{WebUtility.HtmlEncode(request.Notes)}</p>";
                    clientBusiness.EntityStatus = ClientStatusEnum.Inactive;
                    _repository.Update(clientBusiness);
                    // The save comes before the publish, so handlers only hear of a change that
                    // was stored.
                    await _unitOfWork.SaveChangesAsync();
                    await _mediator.Publish(new ClientBusinessSetInactiveEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
                }
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al inactivar la razón social", ex.Message);
            }
        }
    }
}
