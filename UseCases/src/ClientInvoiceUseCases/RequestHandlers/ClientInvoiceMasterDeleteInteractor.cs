/*
 * Deletes a client invoice master when a MediatR request asks for it, acting for the logged-in
 * user. It first loads the user and the invoice together with its related records. It then checks
 * the invoice status and who owns it, and reverts the statuses of linked recognizances and
 * payments. Finally it removes the invoice, saves everything in one unit-of-work call, and then
 * publishes a deletion event, so listeners only hear about the deletion after it has been saved.
 */
#region

using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

#endregion

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

public class ClientInvoiceMasterDeleteInteractor : AsyncRequestHandler<ClientInvoiceMasterDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceMasterDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceMasterDeleteInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Employee and Profile are loaded eagerly because the permission checks read
            // Profile.ShortName and the event reads Employee.FullName. A user whose status is
            // Deleted is treated as not found.
            var user = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes =
                    {
                        e => (e as Employee).Profile
                    }
                });

            if (user == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Sections, payments and recognizances are included here because the loops below
            // change their statuses. Without these includes, those navigation properties would not
            // be populated for the loops.
            var clientInvoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                p => p.Id == request.ClientInvoiceId,
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section1,
                    ThenIncludes =
                    {
                        p => (p as FinancialReportSection1).ClientPayment
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section2,
                    ThenIncludes =
                    {
                        p => (p as FinancialReportSection2).ClientPayment
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Recognizances,
                    ThenIncludes =
                    {
                        p => (p as RecognizanceCancellation).Recognizance
                    }
                });

            if (clientInvoiceMaster == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Only Requested or RequestRejected invoices may be deleted by non-admins; a profile whose
            // ShortName is exactly "Admin" bypasses this check and the ownership check below.
            if (clientInvoiceMaster.Status is not (InvoiceStatusEnum.Requested or InvoiceStatusEnum.RequestRejected) &&
                user.Employee.Profile.ShortName != "Admin")
            {
                throw new GeneralException("El registro tiene un status que no permite la acción");
            }

            // A non-admin may only delete an invoice whose RequestedByEmployeeId matches their own
            // EmployeeId.
            if (clientInvoiceMaster.RequestedByEmployeeId != user.EmployeeId &&
                user.Employee.Profile.ShortName != "Admin")
            {
                throw new GeneralException("No tiene permiso para eliminar el registro");
            }

            // Every linked recognizance is set back to Approved, whatever the invoice status.
            foreach (var r in clientInvoiceMaster.Recognizances)
            {
                r.Recognizance.Status = RecognizanceStatusEnum.Approved;
            }

            // Payments are only touched when IsApprovalStatus is true, and only those marked Paid
            // are changed. For example, a Section1 payment that is Paid becomes Planned, while one
            // already Planned is left as it is.
            if (clientInvoiceMaster.IsApprovalStatus)
            {
                foreach (var f in clientInvoiceMaster.Section1
                             .Where(p => p.ClientPayment.Status == PaymentStatusEnum.Paid))
                {
                    f.ClientPayment.Status = PaymentStatusEnum.Planned;
                }

                foreach (var f in clientInvoiceMaster.Section2
                             .Where(p => p.ClientPayment.Status == PaymentStatusEnum.Paid))
                {
                    f.ClientPayment.Status = PaymentStatusEnum.Planned;
                }
            }

            // Delete only stages the removal. The status changes above and this deletion are
            // written together by the single SaveChangesAsync call below.
            _repository.Delete(clientInvoiceMaster);

            await _unitOfWork.SaveChangesAsync();

            // The event carries the entity that has already been deleted, so handlers should read
            // the values it already holds rather than reload it.
            await _mediator.Publish(
                new ClientInvoiceMasterDeleteEvent(
                    ClientInvoice: clientInvoiceMaster,
                    DeletedBy: user.Employee.FullName
                ), cancellationToken);
        }
        catch (Exception e)
        {
            // Every exception is wrapped here, including the GeneralExceptions thrown above.
            // Callers therefore always receive this generic message, with the original message
            // passed as the second argument.
            throw new GeneralException("Error al eliminar el registro", e.Message);
        }
    }
}
