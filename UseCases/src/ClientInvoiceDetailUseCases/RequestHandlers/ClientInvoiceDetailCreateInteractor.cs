/*
 * Adds one line item to an existing client invoice on behalf of the logged-in user. It loads the
 * user with the employee's profile and extension, then the invoice master with the projects and
 * staff lists of both its sections. It then checks that the invoice status allows edits and that
 * the user may touch this invoice. It creates and saves the detail, publishes a creation event
 * carrying the employee's full name, and hands the new entity to the request's output port. Every
 * exception, including this handler's own validation errors, is rethrown as one GeneralException
 * that keeps the original message.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using UseCases.ClientInvoiceDetailUseCases.Notifications;

namespace UseCases.ClientInvoiceDetailUseCases.RequestHandlers
{
    public class ClientInvoiceDetailCreateInteractor : AsyncRequestHandler<ClientInvoiceDetailCreateInputPort>
    {
        /// <summary>
        /// Collaborators injected through the constructor and only read afterwards.
        /// </summary>
        ITelnelorRepository _repository;
        IUnitOfWork _unitOfWork;
        IMediator _mediator;
        public ClientInvoiceDetailCreateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator
        )
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(ClientInvoiceDetailCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both includes are needed because the permission check below dereferences
                // Employee.Profile and Employee.EmployeeExtension. A user whose status is Deleted
                // is treated as not found.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = 
                    {
                        e => (e as Employee)!.Profile
                    }
                },
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = 
                    {
                        e => (e as Employee)!.EmployeeExtension
                    }
                });
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // Section1 and Section2 are loaded with each Project and its StaffList, because
                // the access rule walks every entry of both sections.
                var invoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.Detail.ClientInvoiceMasterId,
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section1,
                    ThenIncludes = 
                    {
                        d => (d as FinancialReportSection1)!.Project,
                        d => (d as BELROREN.Domain.POCOEntities.Project.Project)!.StaffList
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section2,
                    ThenIncludes = 
                    {
                        d => (d as FinancialReportSection2)!.Project,
                        d => (d as BELROREN.Domain.POCOEntities.Project.Project)!.StaffList
                    }
                });
                if (invoiceMaster == null)
                {
                    throw new GeneralException("El identificador de la factura no es válido");
                }
                // Lines can be added only while the invoice is Requested, RequestRejected or Draft.
                if (invoiceMaster.Status is not (BELROREN.Domain.Enums.InvoiceStatusEnum.Requested or BELROREN.Domain.Enums.InvoiceStatusEnum.RequestRejected or BELROREN.Domain.Enums.InvoiceStatusEnum.Draft))
                {
                    throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");
                }
                // Access is refused only when all of these hold: the user did not request the
                // invoice, the profile short name is not "Admin", and in every entry of both
                // sections the project belongs to another business unit and the user is not on its
                // current staff. A staff entry counts when FromDate is today or earlier and either
                // ToDate is today or later or the project's estimated end date has already passed.
                // All returns true on an empty section, so an invoice with no section entries
                // leaves only the requester and Admin checks.
                if (invoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin" &&
                    invoiceMaster.Section1.All(d =>
                        d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && 
                        !d.Project.StaffList.Any(x =>
                            x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                            (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))
                   ) &&
                   invoiceMaster.Section2.All(d =>
                        d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && 
                        !d.Project.StaffList.Any(x =>
                            x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                            (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))
                   ))
                {
                    throw new GeneralException("No tiene permiso para agregar el registro");
                }
                // Only the description is trimmed. Amount and quantity are copied unchanged, and
                // the detail is linked through the loaded master entity.
                var entity = new ClientInvoiceDetail
                {
                    InvoiceMaster = invoiceMaster,
                    Description = request.Detail.Description.Trim(),
                    Amount = request.Detail.Amount,
                    Quantity = request.Detail.Quantity,
                };
                await _repository.Create(entity);
                // The event and the output port run only after the save completes; if the save
                // throws, neither happens.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientInvoiceDetailCreateEvent(entity, loggedUser.Employee.FullName), cancellationToken);
                request.OutputPort.Handle(entity);
            }
            catch (Exception ex)
            {
                // The GeneralExceptions thrown above are caught here as well. Callers always get
                // this generic message, with the specific message passed as the second argument.
                throw new GeneralException("Error al registrar el concepto de factura", ex.Message);
            }
        }
    }
}
