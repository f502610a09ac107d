/*
 * Changes the description of a supplier invoice issue on behalf of a user. It loads the issue with
 * its invoice and the non-deleted user with their employee, writes the new description only if it
 * differs, saves, and then publishes the update notification that the log handler turns into an
 * audit entry.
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

public class SupplierInvoiceIssueUpdateInteractor : AsyncRequestHandler<SupplierInvoiceIssueUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierInvoiceIssueUpdateInputPort request, CancellationToken cancellationToken)
    {
        // Any exception here, including the not-found errors below, surfaces as a GeneralException
        // with a generic message plus the original message.
        try
        {
            var invoiceIssue = await _repository.SingleOrDefault<SupplierInvoiceIssue>(p => p.Id == request.SupplierInvoiceIssue.Id,
                new IncludeSpecificationBase<SupplierInvoiceIssue>(x => x.SupplierInvoice));

            if (invoiceIssue == null)
                throw new GeneralException("El registro no existe");

            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // The comparison ignores case and surrounding whitespace: stored "Falta firma" against
            // requested " falta FIRMA " counts as equal, so nothing is saved and no event is
            // published.
            if (invoiceIssue.Description.ToLower().Trim() != request.SupplierInvoiceIssue.Description.ToLower().Trim())
            {
                // The request text is stored as sent, untrimmed and with its original casing.
                invoiceIssue.Description = request.SupplierInvoiceIssue.Description;
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new SupplierInvoiceIssueUpdateEvent(invoiceIssue, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar el registro", ex.Message);
        }
    }
}
