/*
 * Deletes one section-2 financial report row of a client invoice request after checking, in order,
 * that the row exists, that its invoice is editable, that the calling user is valid and that the
 * user may act on the invoice. The row is removed, saved and announced by a delete event only when
 * every check passes.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using BELROREN.Domain.Enums;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection2DeleteInteractor : AsyncRequestHandler<FinancialReportSection2DeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public FinancialReportSection2DeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(FinancialReportSection2DeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The invoice master is loaded with the row because its status is checked just
                // below.
                var section2 = await _repository
                    .SingleOrDefault<FinancialReportSection2>(p => p.Id == request.Section2Id, new IncludeSpecificationBase<FinancialReportSection2>(x => x.InvoiceMaster));

                if (section2 == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Only Draft, Requested and RequestRejected invoices may lose section-2 rows, and
                // any other status rejects the request.
                if (!(section2.InvoiceMaster.Status == InvoiceStatusEnum.Requested || section2.InvoiceMaster.Status == InvoiceStatusEnum.Draft ||
                    section2.InvoiceMaster.Status == InvoiceStatusEnum.RequestRejected))
                {
                    throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");
                }
                // The profile feeds the admin bypass and the extension supplies the business unit,
                // and the permission check below uses both.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } }
                    );

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Loads every row of both sections with its project and staff list, so the
                // permission check sees all projects on the invoice.
                var invoiceMaster = await _repository
                    .SingleOrDefault<ClientInvoiceMaster>(p => p.Id == section2!.InvoiceMasterId,
                            new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section1, ThenIncludes = { d => (d as FinancialReportSection1).Project, d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList } },
                            new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section2, ThenIncludes = { d => (d as FinancialReportSection2).Project, d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList } });

                if (invoiceMaster == null)
                {
                    throw new GeneralException("La solicitud de factura no es válida");
                }

                // Access is refused only if the user did not request the invoice, is not Admin,
                // and no row in either section has a project in the user's business unit or one
                // the user is staffed on today. A staffing entry counts once started if it has not
                // ended or if the project's estimated end date is already past. All is true on an
                // empty section, so an empty section never grants access.
                if (invoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin" && // Usuario intenta editar una solicitud de otro cuando no es admin
                   invoiceMaster.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && // No son de la misma BU
                    !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                    (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))) &&
                   invoiceMaster.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId &&
                    !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today &&
                    (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))))
                {
                    throw new GeneralException("No tiene permiso para agregar el registro");
                }

                _repository.Delete(section2!);
                // The event is published only after the save succeeds, so a failed save raises no
                // notification.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new FinancialReportSection2DeleteEvent(section2, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Every exception, including the validation ones thrown above, is rewrapped here,
                // keeping only its message as the second argument.
                throw new GeneralException("Error al eliminar el registro de la sección 2 del RF de la solicitud de factura", e.Message);
            }
        }
    }
}
