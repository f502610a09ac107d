/*
 * Deletes one client invoice line item for the acting user. It loads the line together with its
 * invoice master, both section collections, their projects and staff lists. It then loads the user
 * with their employee profile and extension. The line must exist, the user must be valid, the
 * invoice status must allow edits, and the user must have permission; the line is then removed and
 * the change committed. A deletion event carrying the removed entity and the user's full name is
 * published only after the save completes. Any exception raised along the way is caught and
 * rewrapped into a single GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.ClientInvoiceDetailUseCases.Notifications;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities;
using MediatR;
using BELROREN.Domain.Enums;
using System.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.ClientInvoiceDetailUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value, so callers learn of a rejected or failed deletion
    /// only through the thrown GeneralException.
    /// </summary>
    public class ClientInvoiceDetailDeleteInteractor : AsyncRequestHandler<ClientInvoiceDetailDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceDetailDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceDetailDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Two include specifications are passed because the permission check below reads
                // Section1 and Section2 separately, each down to Project and its StaffList.
                var current = await _repository.SingleOrDefault(p => p.Id == request.ClientInvoiceDetailId,
                                                            new IncludeSpecificationBase<ClientInvoiceDetail>
                                                                {
                                                                    Include = p => p.InvoiceMaster,
                                                                    ThenIncludes = { d => (d as ClientInvoiceMaster).Section1, 
                                                                                     d => (d as FinancialReportSection1).Project,
                                                                                     d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList
                                                                                   }
                                                                },
                                                                new IncludeSpecificationBase<ClientInvoiceDetail>
                                                               {
                                                                    Include = p => p.InvoiceMaster,
                                                                    ThenIncludes = { d => (d as ClientInvoiceMaster).Section2, 
                                                                                     d => (d as FinancialReportSection2).Project,
                                                                                     d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList
                                                                                   }
                                                               });

                // A missing line is rejected before the user lookup runs.
                if (current == null)
                    throw new GeneralException("El registro no existe");

                // The user must exist and not be in Deleted status; Profile and EmployeeExtension
                // are loaded because the admin and business-unit checks below read them.
                var loggedUser = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                                  new IncludeSpecificationBase<User>
                                                                  {
                                                                      Include = p => ((User)p).Employee,
                                                                      ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }
                                                                  },
                                                                  new IncludeSpecificationBase<User>
                                                                  {
                                                                      Include = p => ((User)p).Employee,
                                                                      ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).EmployeeExtension }
                                                                  });

                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Line items can be removed only while the invoice is Requested, RequestRejected or
                // Draft. Any other status rejects the deletion.
                if (current.InvoiceMaster.Status != InvoiceStatusEnum.Requested 
                    && current.InvoiceMaster.Status != InvoiceStatusEnum.RequestRejected 
                    && current.InvoiceMaster.Status != InvoiceStatusEnum.Draft)
                    throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");

                // Access is denied only when all of these hold: the user is not the invoice's
                // requester, the profile short name is not "Admin", and no project in either
                // section grants access. A project grants access when it belongs to the user's
                // business unit, or its staff list has the user with FromDate on or before today
                // and either ToDate on or after today or the project's estimated end date already
                // past. Example: staff from last month to yesterday on a project that ended last
                // week still grants access. All returns true for an empty section.
                if (current.InvoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin" &&
                    current.InvoiceMaster.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId &&
                                                            !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                                                                                           (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))) &&
                    current.InvoiceMaster.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId &&
                                                            !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                                                                                           (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))))
                    throw new GeneralException("No tiene permiso para eliminar el registro");

                // Removal is committed by the SaveChangesAsync call that follows, which is awaited
                // before the event is published.
                _repository.Delete(current);

                await _unitOfWork.SaveChangesAsync();
                
                // The event receives the deleted entity still holding its loaded invoice master,
                // plus the acting user's full name.
                await _mediator.Publish(new ClientInvoiceDetailDeleteEvent(current, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // This catch also wraps the GeneralExceptions thrown above, so every failure
                // surfaces with this message and the inner exception's text as the second
                // argument.
                throw new GeneralException("Error al eliminar el concepto de la solicitud de factura", e.Message);
            }
        }
    }
}
