/*
 * Deletes one section 1 financial report line of a client invoice request after checking that the
 * line exists, that the invoice status still allows changes and that the logged user may act on
 * the invoice. Reads go through the repository, the removal is committed through the unit of work,
 * and a deletion event is then published through the mediator.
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
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection1DeleteInteractor : AsyncRequestHandler<FinancialReportSection1DeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public FinancialReportSection1DeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(FinancialReportSection1DeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The invoice master is included because its status is checked next; an unknown id
                // ends the request here.
                var section1 = await _repository.SingleOrDefault<FinancialReportSection1>(p => p.Id == request.Section1Id, new IncludeSpecificationBase<FinancialReportSection1>(p => p.InvoiceMaster));
                if (section1 == null)
                    throw new GeneralException("El registro no existe");
                // Deletion is allowed only while the invoice is Requested, RequestRejected or
                // Draft; any other status rejects it.
                if (section1.InvoiceMaster.Status != InvoiceStatusEnum.Requested && section1.InvoiceMaster.Status != InvoiceStatusEnum.RequestRejected && section1.InvoiceMaster.Status != InvoiceStatusEnum.Draft)
                    throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");

                // Deleted users count as not found. Profile and EmployeeExtension are loaded
                // through Employee because the permission check reads the profile short name and
                // the business unit.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } });
                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The master is read again with both sections, each with its project and staff
                // list, because the permission check walks every line of both sections.
                var detail = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == section1.InvoiceMasterId,
                    new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section1, ThenIncludes = { d => (d as FinancialReportSection1).Project, d => (d as Project).StaffList } },
                    new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section2, ThenIncludes = { d => (d as FinancialReportSection2).Project, d => (d as Project).StaffList } });
                if (detail == null)
                    throw new GeneralException("La solicitud de factura no es válida");
                // Access is denied only when the user did not request the invoice, the profile
                // short name is not Admin, and no project in either section is in the user's
                // business unit or lists the user as current staff. Staff counts as current when
                // FromDate is today or earlier and either ToDate is today or later or the
                // project's estimated end has passed, so a ToDate of last week still counts if
                // EstimatedEndDate is before today. An empty section passes All and grants
                // nothing.
                if (detail.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin" && detail.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && !d.Project.StaffList.Any(x => (x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)))) && detail.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId && !d.Project.StaffList.Any(x => (x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)))))
                    throw new GeneralException("No tiene permiso para agregar el registro");

                _repository.Delete(section1);
                // Saving before publishing means event handlers only see a committed deletion.
                await _unitOfWork.SaveChangesAsync();
                // The event carries the removed entity and the acting employee's full name.
                await _mediator.Publish(new FinancialReportSection1DeleteEvent(section1, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Every exception, including the GeneralExceptions thrown above, is replaced by
                // this one, which keeps only the inner message.
                throw new GeneralException("Error al eliminar el registro de la sección 1 del RF de la solicitud de factura", e.Message);
            }
        }
    }
}
