/*
 * Creates a client document type on behalf of the logged-in user and announces the creation. The
 * handler first resolves the user together with its Employee. It then builds an Active entity from
 * the request, passes it to the repository's Create and commits through the unit of work. Only
 * after that does it publish a ClientDocumentTypeCreateEvent carrying the employee's full name.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientDocumentTypeUseCases.Notifications;
using UseCases.ClientDocumentTypeUseCases.Requests;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    public class ClientDocumentTypeCreateInteractor : AsyncRequestHandler<ClientDocumentTypeCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentTypeCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDocumentTypeCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The user must exist with a status other than Deleted, and Employee is loaded so its
                // full name can go into the event.
                User? loggedUser = await _repository.SingleOrDefault<User>(
                    (p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted),
                        new IncludeSpecificationBase<User>(x => x.Employee));

                // This check comes before Create, so an invalid user means no entity is built or
                // saved.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Description is trimmed, so "  Passport  " is stored as "Passport". A null
                // Required becomes false. Every new entry starts Active, so it appears in both the
                // simple and the advanced lists.
                ClientDocumentType clientDocumentType = new()
                {
                    Description = request.ClientDocumentType.Description.Trim(),
                    Required = request.ClientDocumentType.Required ?? false,
                    Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
                };

                await _repository.Create(clientDocumentType);
                await _unitOfWork.SaveChangesAsync();

                // Publishing follows SaveChangesAsync, so notification handlers run only after the
                // save has completed.
                await _mediator.Publish(new ClientDocumentTypeCreateEvent(clientDocumentType, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception is replaced by this generic message, including the one about the
                // user, and the original message is passed as the second argument.
                throw new GeneralException("Error al crear un nuevo registro", ex.Message);
            }
        }
    }
}
