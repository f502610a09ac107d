/*
 * Creates an issuer on behalf of the logged-in user. It first loads that user with their employee
 * record. It then builds an active issuer from the trimmed description and short name and saves it
 * through the repository and unit of work. Finally it publishes a creation event carrying the
 * issuer and the employee's full name for audit logging.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Notifications;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace UseCases.TelnelorIssuerUseCases.RequestHandlers
{
    public class TelnelorIssuerCreateInteractor : AsyncRequestHandler<TelnelorIssuerCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public TelnelorIssuerCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(TelnelorIssuerCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Deleted users are excluded, so a soft-deleted account cannot create records; the
                // Employee include supplies the name used in the event.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                var telnelorIssuer = new TelnelorIssuer
                {
                    Description = request.TelnelorIssuer.Description.Trim(),
                    ShortName = request.TelnelorIssuer.ShortName.Trim(),
                    Status = GeneralStatusEnum.Active
                };

                await _repository.Create(telnelorIssuer);
                // Publishing only after SaveChangesAsync completes means a failed save throws
                // before any audit entry is written.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new TelnelorIssuerCreateEvent(telnelorIssuer, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure, including the invalid-user exception above, is rewrapped with a
                // generic message and the original message as detail.
                throw new GeneralException("Error al generar un nuevo registro", ex.Message);
            }
        }
    }
}
