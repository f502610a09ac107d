/*
 * Approves a business record. It loads the record with its documents and unsolved issues and
 * checks the acting user. A Pending or Rejected record then has those issues marked solved, is set
 * to Active and saved, and an after-approve notification is published. A second approve
 * notification goes out whenever both lookups succeed, even if the record was already Active or
 * Inactive.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers
{
    public class ClientBusinessApproveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ClientBusinessApproveInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        protected async override Task Handle(ClientBusinessApproveInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The filtered include loads only issues not yet solved, so the marking below
                // changes just those.
                var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId,
                    new IncludeSpecificationBase<ClientBusiness>(x => x.Documents),
                    new IncludeSpecificationBase<ClientBusiness>(c => c.ClientBusinessIssues.Where(i => !i.Solved)));
                if (clientBusiness == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El registro no existe");
                }

                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El usuario registrado no existe");
                }

                // Other statuses skip the update and the save, and no error is raised for them.
                if (clientBusiness.EntityStatus == ClientStatusEnum.Pending || clientBusiness.EntityStatus == ClientStatusEnum.Rejected)
                {
                    clientBusiness.ClientBusinessIssues.ToList().ForEach(c => c.Solved = true); //Se marcan todos los problemas como resueltos
                    clientBusiness.EntityStatus = ClientStatusEnum.Active;
                    _repository.Update(clientBusiness);
                    await _unitOfWork.SaveChangesAsync();
                    await _mediator.Publish(new ClientBusinessAfterApproveEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
                }
                // This event receives the whole user rather than a name. When an update happens,
                // it is sent after the save.
                await _mediator.Publish(new ClientBusinessApproveEvent(clientBusiness, loggedUser), cancellationToken);
            }
            catch (Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al aprobar la razón social", ex.Message);
            }
        }
    }
}
