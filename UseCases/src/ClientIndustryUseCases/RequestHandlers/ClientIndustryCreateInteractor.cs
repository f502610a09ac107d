/*
 * Creates a client industry for an authenticated user. The session user is loaded with its
 * Employee, a new Active record with a trimmed description is added, the changes are committed
 * through the unit of work, and a ClientIndustryCreateEvent naming the employee is published. The
 * steps run in that order, so nothing is written for an unknown user and the event goes out only
 * after the save succeeds.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientIndustryUseCases.Notifications;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.RequestHandlers
{
    public class ClientIndustryCreateInteractor : AsyncRequestHandler<ClientIndustryCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientIndustryCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;   
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientIndustryCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                //Se recupera el usuario que se autentica en la sesion
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(i => i.Employee));
                // A missing or Deleted user stops the handler here, before anything is created.
                // The catch below wraps this exception again and passes its text as the second
                // argument.
                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                var clientIndustry = new ClientIndustry
                {
                    Description = request.ClientIndustry.Description.Trim(),
                    Status = GeneralStatusEnum.Active
                };
                await _repository.Create(clientIndustry);
                // Create only stages the entity and this call persists it. If the save throws, no
                // event is published.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientIndustryCreateEvent(clientIndustry, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {

                throw new GeneralException("Error al crear un nuevo registro", ex.Message);
            }
        }
    }
}
