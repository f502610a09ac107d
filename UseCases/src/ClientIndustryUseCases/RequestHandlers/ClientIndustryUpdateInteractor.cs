/*
 * Changes the description of a client industry. The target is found among non-Deleted rows by the
 * Id inside request.ClientIndustry, the session user is loaded with its Employee, and the trimmed
 * description replaces the old one. The change is then saved through the unit of work, and a
 * ClientIndustryUpdateEvent naming the employee is published. Status is left untouched, so an
 * inactive record stays inactive.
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
    public class ClientIndustryUpdateInteractor : AsyncRequestHandler<ClientIndustryUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientIndustryUpdateInteractor(ITelnelorRepository repository,IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientIndustryUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The Id and the new description both come from the same request.ClientIndustry
                // object. A Deleted record counts as missing and cannot be edited.
                var clientIndustry = await _repository.SingleOrDefault<ClientIndustry>(t => t.Id == request.ClientIndustry.Id && t.Status != GeneralStatusEnum.Deleted);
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
                // Trimming matches the create handler, so " Retail " and "Retail" are stored the
                // same way.
                clientIndustry.Description = request.ClientIndustry.Description.Trim();
                _repository.Update(clientIndustry);
                await _unitOfWork.SaveChangesAsync();
                // The event is published only after the save returns, so a failed save sends no
                // event.
                await _mediator.Publish(new ClientIndustryUpdateEvent(clientIndustry, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al actualizar el registro", ex.Message);
            }
        }
    }
}
