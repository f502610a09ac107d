/*
 * Handles a request to add a section 1 row to a client invoice's financial report. Handle runs its
 * checks in order: the logged-in user, the invoice request's status, the caller's access, the
 * business unit, the project's status, and the client payment with its contract. Each failed check
 * throws a GeneralException. It then detaches the payment from earlier section 1 rows, builds the
 * new row from the loaded entities and saves through the unit of work. After the save it publishes
 * a creation event and hands the entity to the request's output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers;

/// <summary>
/// There is no response type, so the created entity reaches the caller only through
/// request.OutputPort.
/// </summary>
public class FinancialReportSection1CreateInteractor : AsyncRequestHandler<FinancialReportSection1CreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public FinancialReportSection1CreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(FinancialReportSection1CreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            //Validaciones de: usuario
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                                new IncludeSpecificationBase<User>
                                                                {
                                                                    Include = p => p.Employee,
                                                                    ThenIncludes = { e => (e as Employee)!.Profile }
                                                                },
                                                                new IncludeSpecificationBase<User>
                                                                {
                                                                    Include = p => p.Employee,
                                                                    ThenIncludes = { e => (e as Employee)!.EmployeeExtension }
                                                                },
                                                                new IncludeSpecificationBase<User>
                                                                {
                                                                    Include = p => p.Employee,
                                                                    ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile }
                                                                });
            // The user is loaded with the employee's main profile, extension and extra profiles,
            // because the profile names and business unit are read below; deleted users count as
            // missing.
            if (user is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Collects the main profile and every extra profile short name, for example main
            // "PMLeader" plus extra "Director" gives ["PMLeader", "Director"].
            var userProfiles = new List<string> { user.Employee.Profile.ShortName };
            userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            //Validaciones de: la solicitud de factura
            var clientInvoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.Section1!.InvoiceMasterId,
                                                                                              new IncludeSpecificationBase<ClientInvoiceMaster>
                                                                                              {
                                                                                                  Include = p => p.Section1,
                                                                                                  ThenIncludes = { d => (d as FinancialReportSection1)!.Project, d => (d as Project)!.StaffList }
                                                                                              },
                                                                                              new IncludeSpecificationBase<ClientInvoiceMaster>
                                                                                              {
                                                                                                  Include = p => p.Section2,
                                                                                                  ThenIncludes = { d => (d as FinancialReportSection2)!.Project, d => (d as Project)!.StaffList }
                                                                                              },
                                                                                              new IncludeSpecificationBase<ClientInvoiceMaster>
                                                                                              {
                                                                                                  Include = x => x.RequestedByEmployee,
                                                                                                  ThenIncludes = { x => (x as Employee)!.EmployeeExtension }
                                                                                              });
            // The invoice request is loaded with both sections' projects and staff lists and the
            // requester's extension, but only the requester's business unit is read in this
            // method.
            if (clientInvoiceMaster is null)
            {
                throw new GeneralException("La solicitud de factura no es válida");
            }

            // Only Requested, RequestRejected or Draft invoice requests can take a new section 1
            // row.
            if (clientInvoiceMaster.Status != InvoiceStatusEnum.Requested && clientInvoiceMaster.Status != InvoiceStatusEnum.RequestRejected &&
                clientInvoiceMaster.Status != InvoiceStatusEnum.Draft)
            {
                throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");
            }

            // The requester, or a user whose main profile is Admin, has access; an Admin extra
            // profile does not count here.
            bool isThereAccess = (clientInvoiceMaster.RequestedByEmployeeId == user.EmployeeId || user.Employee.Profile.ShortName == "Admin");
            // A SubDirector, PMLeader or Director in any profile also gets access, but only inside
            // the requester's business unit. For example, a Director in unit 3 gets no access to a
            // request made from unit 5 unless they are the requester or Admin.
            if (userProfiles.Any(x => x == "SubDirector" || x == "PMLeader" || x == "Director") && 
                clientInvoiceMaster.RequestedByEmployee.EmployeeExtension.BusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId)
            {
                isThereAccess = true;
            }

            if (!isThereAccess)
            {
                throw new GeneralException("No tiene permiso para agregar el registro");
            }

            //Validaciones de: la unidad de negocio
            var businessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.Section1!.BusinessUnitId && t.Status != GeneralStatusEnum.Deleted);
            // Deleted business units count as missing; the unit's description is copied into the
            // new row below.
            if (businessUnit is null)
            {
                throw new GeneralException("La unidad de negocio no es válida");
            }

            //Validaciones de: proyecto
            var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.Section1!.ProjectId);
            if (project is null)
            {
                throw new GeneralException("El proyecto no es válido");
            }

            // Only Approved, Hold or Closed projects are accepted.
            if (project.EntityStatus != ProjectStatusEnum.Approved && project.EntityStatus != ProjectStatusEnum.Hold && project.EntityStatus != ProjectStatusEnum.Closed)
            {
                throw new GeneralException("El proyecto tiene un status que no permite la acción");
            }

            //Validaciones de: pago programado del cliente
            var clientPayment = await _repository.SingleOrDefault<ProjectClientPayment>(p => p.Id == request.Section1!.ClientPaymentId, new IncludeSpecificationBase<ProjectClientPayment>(p => p.LegalDocument));
            // The payment is loaded with its legal document, because the contract's refundable
            // flag and currency are checked next.
            if (clientPayment is null)
            {
                throw new GeneralException("El pago programado del cliente no es válido");
            }

            if (clientPayment.LegalDocument.IsRefundable)
            {
                throw new GeneralException("El contrato es reembolsable");
            }

            // Finds every existing section 1 row that already uses this client payment, with its
            // invoice request and payment loaded.
            var section1s = await _repository.Search<FinancialReportSection1>(p => p.ClientPaymentId == request.Section1!.ClientPaymentId,
                                                                              new IncludeSpecificationBase<FinancialReportSection1>(p => p.InvoiceMaster), 
                                                                              new IncludeSpecificationBase<FinancialReportSection1>(p => p.ClientPayment));
            // If any of those rows belongs to an invoice request in an approval status, the
            // request fails. Otherwise each row has its payment cleared and is updated, so the
            // payment moves to the new row.
            foreach (var item in section1s)
            {
                if (item.InvoiceMaster.IsApprovalStatus)
                {
                    throw new GeneralException("El pago programado del cliente está vinculado a otra factura");
                }

                item.ClientPayment = null;
                if (item.InvoiceMaster.IsApprovalStatus)
                {
                    item.Amount = decimal.Zero;
                }

                _repository.Update(item);
            }

            // The payment's contract currency must equal the invoice request's currency.
            if (clientPayment.LegalDocument.CurrencyTypeId != clientInvoiceMaster.CurrencyTypeId)
            {
                throw new GeneralException("El tipo de moneda de la factura y el pago no coinciden");
            }

            // Amount is taken from the payment's SubTotal and not from the request data; the
            // description is trimmed.
            var entity = new FinancialReportSection1
            {
                Description = request.Section1!.Description.Trim(),
                BusinessUnitId = businessUnit.Id,
                BusinessUnitName = businessUnit.Description,
                Project = project,
                InvoiceMaster = clientInvoiceMaster,
                ClientPayment = clientPayment,
                Amount = clientPayment.SubTotal
            };
            await _repository.Create(entity);

            // One save persists the work; the event and the output port are reached only if it
            // completes.
            await _unitOfWork.SaveChangesAsync();

            // The notification carries the created entity and the acting employee's full name.
            await _mediator.Publish(new FinancialReportSection1CreateEvent(entity, user.Employee.FullName), cancellationToken);

            request.OutputPort.Handle(entity);
        }
        catch (Exception ex)
        {
            // Every exception, including the validation errors above, is rewrapped in a new
            // GeneralException with a generic message; only the original Message text is passed
            // on.
            throw new GeneralException("Error al crear el registro en la sección 1 del RF de la solicitud de factura", ex.Message);
        }
    }
}
