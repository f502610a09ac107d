/*
 * Marks one observation as solved. It loads the observation with its invoice and requires an
 * existing, non-deleted acting user. Only when Solved is false does it set the flag, save and
 * publish ClientInvoiceIssueSolveEvent. On an already solved observation both lookups still run,
 * but nothing is written or published. Failures surface as GeneralException wrapping the inner
 * message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceIssueUseCases.Notifications;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.RequestHandlers;

/// <summary>
/// Marks an observation of a client invoice request as solved; solving it again changes nothing.
/// </summary>
public class ClientInvoiceIssueSolveInteractor : AsyncRequestHandler<ClientInvoiceIssueSolveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceIssueSolveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceIssueSolveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // ClientInvoice is included; the solve event receives it along with the observation.
            var clientInvoiceIssue = await _repository.SingleOrDefault<ClientInvoiceIssue>(p => p.Id == request.ClientInvoiceIssueId, new IncludeSpecificationBase<ClientInvoiceIssue>(x => x.ClientInvoice));
            if (clientInvoiceIssue is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The user is validated even when no change will follow, so an invalid user also fails
            // a repeated solve.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            if (clientInvoiceIssue.Solved == false)
            {
                clientInvoiceIssue.Solved = true;
                // No update call is made; the save relies on the entity loaded through _repository
                // being tracked by the same unit of work.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientInvoiceIssueSolveEvent(clientInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar como resuelta la observación de la solicitud de factura", ex.Message);
        }
    }
}
