/*
 * Approves a project that is pending approval, for a caller whose profile allows it. The handler
 * loads the caller and the project with its related data, runs a fixed series of checks, and stops
 * at the first failure by throwing a GeneralException. If every check passes, it marks the project
 * Approved, saves through the unit of work, and then publishes a ProjectApprovedEvent. Any
 * exception raised along the way is caught and rethrown as one wrapping GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler for ProjectApproveInputPort; it returns no value and reports every failure
    /// as an exception.
    /// </summary>
    public class ProjectApproveInteractor : AsyncRequestHandler<ProjectApproveInputPort>
    {
        /// <summary>
        /// Used for both reads: the caller and project lookups, and the search for project issues.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectApproveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Each check runs in order and throws at the first failure, so no state is changed unless
        /// every earlier check has passed.
        /// </summary>
        protected override async Task Handle(ProjectApproveInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Deleted users count as missing. The includes load the employee's main profile
                // and each extra profile's Profile, which the permission check reads.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });

                if (user == null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // Callers whose main profile is "Admin" or "Operational_Admin" pass. Anyone else
                // needs an extra profile named "Operational_Admin". All() returns true on an empty
                // list, so a caller with no extra profiles is rejected.
                if (user.Employee.Profile.ShortName != "Admin" && user.Employee.Profile.ShortName != "Operational_Admin")
                {
                    if (user.Employee.ExtraProfiles.All(p => p.Profile.ShortName != "Operational_Admin"))
                    {
                        throw new GeneralException("El usuario no tiene permiso para realizar la operación");
                    }
                }

                // The includes load the navigation data the checks below read: client, contract
                // businesses with their documents and payments, expenses, and suppliers with their
                // contracts and payments.
                var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectId,
                    new IncludeSpecificationBase<Project>(p => p.Client),
                    new IncludeSpecificationBase<Project>(x => x.TelnelorBusinessUnit),
                    new IncludeSpecificationBase<Project>() { Include = p => p.ClientLegalDocuments, ThenIncludes = { d => (d as ProjectClientLegalDocument).ClientBusiness, cb => (cb as ClientBusiness).Documents } },
                    new IncludeSpecificationBase<Project>() { Include = p => p.ClientLegalDocuments, ThenIncludes = { d => (d as ProjectClientLegalDocument).ClientPayments } },
                    new IncludeSpecificationBase<Project>(p => p.Expenses),
                    new IncludeSpecificationBase<Project>() { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).Supplier } },
                    new IncludeSpecificationBase<Project>() { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).SupplierPayments } },
                    new IncludeSpecificationBase<Project>(x => x.StaffList));

                if (project == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Only projects in PendingForApproval can move to Approved. Any other status is
                // rejected.
                if (project.EntityStatus != ProjectStatusEnum.PendingForApproval)
                {
                    throw new GeneralException("Operación inválida. El proyecto tiene un status que no permite la acción");
                }

                if (project.Client.Status != GeneralStatusEnum.Active && project.Client.Status != GeneralStatusEnum.Active)
                {
                    throw new GeneralException("El cliente del proyecto no está activo");
                }

                if (!project.ClientLegalDocuments.Any())
                {
                    throw new GeneralException("El proyecto no tiene registrado documentos legales del cliente");
                }

                foreach (var contract in project.ClientLegalDocuments)
                {
                    // A contract with a null or zero ClientBusinessId fails here, before
                    // ClientBusiness is read.
                    if (contract.ClientBusinessId == null || contract.ClientBusinessId == 0)
                    {
                        throw new GeneralException("Existe un contrato sin especificar la razón social del cliente");
                    }

                    if (contract.ClientBusiness.EntityStatus != ClientStatusEnum.Active && contract.ClientBusiness.EntityStatus != ClientStatusEnum.Active)
                    {
                        throw new GeneralException($"La razón social del cliente {contract.ClientBusiness.CommercialName} no está activa");
                    }

                    if (!contract.ClientBusiness.Documents.Any())
                    {
                        throw new GeneralException($"La razón social {contract.ClientBusiness.CommercialName} no tiene documentos registrados");
                    }

                    // A contract passes only when its SubTotal equals the summed SubTotal of its
                    // payments not marked Paid. Example: a SubTotal of 1000 with unpaid payments
                    // of 600 and 400 sums to 1000 and passes. If the 400 is marked Paid, the sum
                    // is 600 and the check throws.
                    if (contract.SubTotal != contract.ClientPayments.Where(x => x.Status != PaymentStatusEnum.Paid).Sum(p => p.SubTotal))
                    {
                        throw new GeneralException($"Existe un contrato del cliente con monto de {contract.DocumentAmount:C} con pendientes en la planificación de pagos");
                    }
                }

                if (!project.Expenses.Any())
                {
                    throw new GeneralException("El proyecto no tiene registrado estimaciones de gastos");
                }

                // Only PSPM projects must have suppliers. Each supplier must be active and have at
                // least one contract, and its payments must match under the same rule as client
                // contracts.
                if (project.ProjectProcurementType == ProjectProcurementTypeEnum.PSPM)
                {
                    if (!project.Suppliers.Any())
                    {
                        throw new GeneralException("El proyecto no tiene registrado proveedores");
                    }

                    foreach (var supplier in project.Suppliers)
                    {
                        if (supplier.Supplier.Status != GeneralStatusEnum.Active)
                        {
                            throw new GeneralException($"El proveedor asignado {supplier.Supplier.Name} no está activo");
                        }

                        if (!supplier.LegalDocuments.Any())
                        {
                            throw new GeneralException($"El proveedor {supplier.Supplier.Name} no tiene contrato registrado");
                        }

                        foreach (var contract in supplier.LegalDocuments)
                        {
                            if (contract.SubTotal != contract.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Paid).Sum(p => p.SubTotal))
                            {
                                throw new GeneralException($"Existe un contrato del proveedor {supplier.Supplier.Name} con monto de {contract.DocumentAmount:C} con pendientes en la planificación de pagos");
                            }
                        }
                    }
                }
                else
                {
                    // Projects of any other procurement type lose their supplier list. This
                    // happens before SaveChangesAsync, so the emptied collection is in place when
                    // changes are saved.
                    project.Suppliers.Clear();
                }

                // Issues are fetched separately, not through the project includes. A project with
                // no issues passes this check.
                var issues = await _repository.Search<ProjectIssue>(pi => pi.ProjectId == project.Id);

                if (issues.Any(pi => !pi.Solved))
                {
                    throw new GeneralException("No se puede aprobar un proyecto con observaciones de la revisión sin resolver");
                }

                project.EntityStatus = ProjectStatusEnum.Approved;
                // The event is published only after the save completes, so it is never raised when
                // the save throws.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ProjectApprovedEvent(project, user), cancellationToken);
            }
            catch (Exception exception)
            {
                // This also catches the GeneralExceptions thrown by the checks above. Callers
                // always receive this outer message, with the original message passed as the
                // second argument.
                throw new GeneralException("Error al actualizar el proyecto como aprobado", exception.Message);
            }
        }
    }
}
