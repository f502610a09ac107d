/*
 * Marks a supplier invoice issue as solved for a given user. It loads the issue with its invoice
 * and the non-deleted user with their employee, sets Solved, saves through the unit of work, then
 * publishes the solved notification that the log handler records; an issue already solved is left
 * untouched and raises no event.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace UseCases.SupplierInvoiceIssueUseCases.RequestHandlers;

public class SupplierInvoiceIssueSolveInteractor : AsyncRequestHandler<SupplierInvoiceIssueSolveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueSolveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierInvoiceIssueSolveInputPort request, CancellationToken cancellationToken)
    {
        // Every exception in this block, including the not-found errors thrown below, is rethrown
        // as a GeneralException with a generic message and the original message as its second
        // argument.
        try
        {
            var supplierInvoiceIssue = await _repository.SingleOrDefault<SupplierInvoiceIssue>(p => p.Id == request.SupplierInvoiceIssueId,
                new IncludeSpecificationBase<SupplierInvoiceIssue>(x => x.SupplierInvoice));

            if (supplierInvoiceIssue == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Users with Deleted status are treated as missing; Employee is included because its
            // FullName is recorded as the solver.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // Saving before publishing means the log entry is written only once the change is
            // stored, and skipping an already solved issue keeps repeated requests from adding
            // duplicate log entries.
            if (!supplierInvoiceIssue.Solved)
            {
                supplierInvoiceIssue.Solved = true;
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new SupplierInvoiceIssueSolvedEvent(supplierInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar como resuelto el registro", ex.Message);
        }
    }
}
