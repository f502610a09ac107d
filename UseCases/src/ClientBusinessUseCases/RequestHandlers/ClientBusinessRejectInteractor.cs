/*
 * Rejects a client business that is awaiting approval: after loading the record and the acting
 * user with their employee, a Pending record is set to Rejected and an unsolved issue holding the
 * request's notes is added, both committed by one save, after which a notification is published.
 * Records in any other status are left untouched and no error is raised. Failures are rethrown
 * wrapped in a GeneralException carrying the inner message.
 */
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

namespace UseCases.ClientBusinessUseCases.RequestHandlers;

public class ClientBusinessRejectInteractor : AsyncRequestHandler<ClientBusinessRejectInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientBusinessRejectInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientBusinessRejectInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId);
            if (clientBusiness is null)
            {
                throw new GeneralException("El registro no existe");
            }
            var loggedUser = await _repository.SingleOrDefault<User>
                 (
                     p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                     new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }
            // For example a Draft or Active record skips this block, so the call ends quietly with
            // nothing saved or published.
            if (clientBusiness.EntityStatus == ClientStatusEnum.Pending)
            {
                clientBusiness.EntityStatus = ClientStatusEnum.Rejected;
                _repository.Update(clientBusiness);
                // The issue records who rejected and when, using local time from DateTime.Now;
                // Solved starts false.
                var issue = new ClientBusinessIssue
                {
                    ClientBusiness = clientBusiness,
                    DateTime = DateTime.Now,
                    RegisteredBy = loggedUser.Employee.FullName,
                    Description = request.Notes,
                    Solved = false
                };
                await _repository.Create(issue);
                // The status change and the new issue are written in this same SaveChangesAsync
                // call.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientBusinessRejectEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al rechazar la razón social", ex.Message);
        }
    }
}
