/*
 * Sets the markup description and value of section 3 on a client invoice, saves them, and
 * publishes an update event. Handle first checks that the invoice exists and that its status still
 * allows editing. It then loads the logged-in user with the employee profile and extension. Next
 * it loads the invoice again with its Section1 and Section2 projects and their staff lists, so it
 * can decide whether the user has permission. Only after all these checks does it write the
 * values, commit through the unit of work, and publish. Any failure along the way is rethrown as a
 * single GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection3UpdateInteractor : AsyncRequestHandler<FinancialReportSection3UpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public FinancialReportSection3UpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(FinancialReportSection3UpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region INFORMATION FOUNDATION

                ClientInvoiceMaster invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId);
                if (invoice == null) throw new GeneralException("El registro no existe");
                // Edits are allowed only while the invoice is Requested, RequestRejected or Draft.
                // Any other status stops the handler before anything changes.
                if (invoice.Status != InvoiceStatusEnum.Requested && invoice.Status != InvoiceStatusEnum.RequestRejected && invoice.Status != InvoiceStatusEnum.Draft) 
                    throw new GeneralException("El registro tiene un status que no permite la acción");

                // Deleted users are excluded. Both includes load Employee: Profile supplies
                // ShortName and EmployeeExtension supplies BusinessUnitId for the permission
                // check, and Employee.FullName is later passed to the event.
                User loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } });
                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                // This second load of the same invoice exists only to pull in the section projects
                // and staff lists that the permission check walks through.
                ClientInvoiceMaster invoiceSection = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section1,
                        ThenIncludes = { d => (d as FinancialReportSection1).Project, d => (d as Project).StaffList },
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section2,
                        ThenIncludes = { d => (d as FinancialReportSection2).Project, d => (d as Project).StaffList },
                    });

                if (invoiceSection == null) throw new GeneralException("La solicitud de factura no es válida");

                // Access is allowed if the user requested the invoice, has the "Admin" profile, or
                // matches some Section1 or Section2 entry. A match means the entry's project is in
                // the user's business unit, or the user is on its staff from today or earlier and
                // either through today or the project's estimated end has already passed. Because
                // All returns true for an empty collection, an invoice with no section entries can
                // be edited only by its requester or an Admin.
                if (invoiceSection.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin" &&
                    invoiceSection.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && !d.Project.StaffList
                        .Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)))
                    && invoiceSection.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && !d.Project.StaffList
                        .Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))))
                    throw new GeneralException("No tiene permiso para agregar el registro");


                #endregion

                // The null-conditional operator keeps a null description null; otherwise
                // surrounding whitespace is trimmed.
                invoice.FinancialReportSection3MarkupDescription = request.Description?.Trim();
                invoice.FinancialReportSection3MarkupValue = request.Markup;
                _repository.Update(invoice);
                // The event is published only after the save succeeds. If SaveChangesAsync throws,
                // no event is sent.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new FinancialReportSection3UpdateEvent(invoice, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception exception)
            {
                // This also wraps the GeneralExceptions thrown by the checks above, so their
                // messages reach the caller only as the second argument.
                throw new GeneralException("Error al actualizar información del Markup en la sección 3 del RF de la solicitud de factura", exception.Message);
            }
        }
    }
}
