/*
 * Edits one client invoice detail line. It loads the detail with its invoice master, then loads
 * the acting user, and checks the invoice status and the user's access. It then overwrites the
 * description, amount and quantity, saves through the unit of work and publishes an update event
 * with the user's full name. Every exception raised along the way, including this handler's own
 * checks, is rewrapped by the catch at the end.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ClientInvoiceDetailUseCases.Notifications;
using UseCases.ClientInvoiceDetailUseCases.Requests;


namespace UseCases.ClientInvoiceDetailUseCases.RequestHandlers;

public class ClientInvoiceDetailUpdateInteractor : AsyncRequestHandler<ClientInvoiceDetailUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceDetailUpdateInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceDetailUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The two include specifications share the InvoiceMaster root but follow Section1 and
            // Section2 separately, so Project and StaffList are loaded for the lines of both
            // sections. The access check reads all of these.
            var dbRec = await _repository.SingleOrDefault(
                p => p.Id == request.Detail.Id,
                new IncludeSpecificationBase<ClientInvoiceDetail> { 
                    Include = p => p.InvoiceMaster,
                    ThenIncludes = {
                        d=>((ClientInvoiceMaster)d).Section1,
                        d=>((FinancialReportSection1)d).Project,
                        d=>((BELROREN.Domain.POCOEntities.Project.Project)d).StaffList,
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceDetail>
                {
                    Include = p => p.InvoiceMaster,
                    ThenIncludes = {
                        d=>((ClientInvoiceMaster)d).Section2,
                        d=>((FinancialReportSection2)d).Project,
                        d=>((BELROREN.Domain.POCOEntities.Project.Project)d).StaffList,
                    }
                }
            );

            if (dbRec is null)
                throw new GeneralException("El registro no existe"
                );
            // Users with status Deleted are treated as missing. Employee with Profile and
            // EmployeeExtension is loaded because the access check reads both.
            var loggedUser = await _repository.SingleOrDefault(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> {
                        Include = p => p.Employee,
                        ThenIncludes = {
                        e=>((BELROREN.Domain.POCOEntities.HumanResources.Employee)e).Profile }
                    },
            new IncludeSpecificationBase<User>
            {
                Include = p => p.Employee,
                ThenIncludes = {
                        e=>((BELROREN.Domain.POCOEntities.HumanResources.Employee)e).EmployeeExtension}
            }
            );
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido"
                );

            // Only the Draft, Requested and RequestRejected statuses allow an edit. Any other
            // status rejects the request before access is checked.
            if (dbRec.InvoiceMaster.Status != InvoiceStatusEnum.Draft &&
                dbRec.InvoiceMaster.Status != InvoiceStatusEnum.Requested &&
                dbRec.InvoiceMaster.Status != InvoiceStatusEnum.RequestRejected)
                throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción"
                );


            // Access is denied only when all of these hold: the user is not the employee who
            // requested the invoice, the profile ShortName is not "Admin", and no line in either
            // section links the user to its project. A line links the user when the project's
            // business unit matches the user's, or when the staff list has the user active today.
            // Active means FromDate is on or before today and either ToDate is today or later, or
            // the project's EstimatedEndDate has already passed. Because All is true on an empty
            // collection, an invoice with no section lines can be edited only by its requester or
            // an Admin.
            if (dbRec.InvoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId
                && loggedUser.Employee.Profile.ShortName != "Admin"
                && dbRec.InvoiceMaster.Section1.All(d =>
                                d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId &&
                                !d.Project.StaffList.Any(x =>
                                    x.EmployeeId == loggedUser.EmployeeId
                                    && x.FromDate.Date <= DateTime.Today
                                    && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)
                                )
                            )
                && dbRec.InvoiceMaster.Section2.All(d =>
                                d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId &&
                                !d.Project.StaffList.Any(x =>
                                    x.EmployeeId == loggedUser.EmployeeId
                                    && x.FromDate.Date <= DateTime.Today
                                    && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)
                                )
                            )
            )
                throw new GeneralException("No tiene permiso para eliminar el registro");


            // Trim runs before the assignment. A null Description throws here and reaches the
            // catch below.
            dbRec.Description = request.Detail.Description.Trim();

            dbRec.Amount = request.Detail.Amount;

            dbRec.Quantity = request.Detail.Quantity;



            _repository.Update(dbRec);



            // Saving comes before publishing. If the save throws, no event is published.
            await _unitOfWork.SaveChangesAsync();
            
            await _mediator.Publish(new ClientInvoiceDetailUpdateEvent(dbRec, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // The outer GeneralException keeps only the inner exception's Message, not its type or
            // stack trace. This also applies to the handler's own GeneralExceptions and to
            // cancellation.
            throw new GeneralException("Error al actualizar el concepto de factura",
                ex.Message);
        }

    }

}
