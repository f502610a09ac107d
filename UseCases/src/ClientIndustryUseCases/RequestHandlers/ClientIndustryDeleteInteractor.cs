/*
 * Soft-deletes a client industry. The record is looked up among non-Deleted rows, the session user
 * is loaded with its Employee, the status is set to Deleted and saved through the unit of work,
 * and then a ClientIndustryDeleteEvent naming the employee is published. The row stays in storage,
 * and the list and lookup handlers hide it because they filter out Deleted records.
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
    public class ClientIndustryDeleteInteractor : AsyncRequestHandler<ClientIndustryDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientIndustryDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientIndustryDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Already-deleted records count as missing, so deleting the same Id twice fails on
                // the second call instead of publishing a second event.
                var clientIndustry = await _repository.SingleOrDefault<ClientIndustry>(t => t.Id == request.ClientIndustryId && t.Status != GeneralStatusEnum.Deleted);
                if (clientIndustry is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                //Se recupera el usuario que se autentica en la sesion
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(i => i.Employee));
                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // Only the status changes, and Update plus SaveChangesAsync persist it. The event
                // is published after the save, so a failed save sends nothing.
                clientIndustry.Status = GeneralStatusEnum.Deleted;
                _repository.Update(clientIndustry);
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientIndustryDeleteEvent(clientIndustry, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al eliminar el registro", ex.Message);
            }
        }
    }
}
