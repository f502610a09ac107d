/*
 * Submits a project for approval by moving it from Draft or Rejected to PendingForApproval, but
 * only after a chain of checks passes. It loads the project and its related data in one query,
 * then checks the client contracts, currency-converted expense totals, suppliers (when the
 * procurement type needs them), the logged user's access and any unresolved review issues. While
 * checking, it marks contracts Pending. It then saves through the unit of work and publishes a
 * ProjectRegisteredEvent. Every exception raised along the way, including the validation ones, is
 * rethrown as a single wrapping GeneralException.
 */
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases.ProjectUseCases.Notifications;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.Project;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers{

    /// <summary>
    /// Handles ProjectRegisterInputPort requests sent through MediatR; the request carries the
    /// target ProjectId and the LoggedUserId used for the access check.
    /// </summary>
    public class ProjectRegisterInteractor : AsyncRequestHandler<ProjectRegisterInputPort>
    {
        /// <summary>
        /// Handle changes the entities returned by _repository and then calls only
        /// SaveChangesAsync, so the repository and unit of work must share tracked state for those
        /// changes to be stored.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectRegisterInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }


        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so status changes made to
        /// earlier contracts are never saved when a later check fails.
        /// </summary>
        protected override async Task Handle(ProjectRegisterInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region Validaciones

                // Every navigation read by the checks below comes from this include list: contract
                // currency, client business and its documents, client payments, expense currency,
                // each supplier, supplier contracts and their payments, business unit and client.
                var project = await _repository.SingleOrDefault<Project>(
                    p =>
                    p.Id == request.ProjectId,
                            new IncludeSpecificationBase<Project>(x => x.StaffList),
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = x => x.ClientLegalDocuments,
                                ThenIncludes = { x => (x as ProjectClientLegalDocument).CurrencyType }
                            },
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = p => p.ClientLegalDocuments,
                                ThenIncludes ={
                      x=>(x as ProjectClientLegalDocument).ClientBusiness,
                      cb=>(cb as ClientBusiness).Documents
                      }
                            },
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = p => p.ClientLegalDocuments,
                                ThenIncludes ={
                      d=>(d as ProjectClientLegalDocument).ClientPayments
                      }
                            },
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = p => p.Expenses,
                                ThenIncludes ={ x => (x as ProjectExpense).CurrencyType }
                            },
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = p => p.Suppliers,
                                ThenIncludes = { x => (x as ProjectSupplier).Supplier }
                            },
                            new IncludeSpecificationBase<Project>()
                            {
                                Include = p => p.Suppliers,
                                ThenIncludes ={
                      s=>(s as ProjectSupplier).LegalDocuments,
                      d=>(d as ProjectSupplierLegalDocument).SupplierPayments
                      }
                            },
                            new IncludeSpecificationBase<Project>(x => x.TelnelorBusinessUnit),
                            new IncludeSpecificationBase<Project>(x => x.Client)

                            );

                // A null result means no project has the requested id.
                if (project == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Only Draft or Rejected projects may be submitted; any other status, including
                // PendingForApproval itself, is refused.
                if (project.EntityStatus != ProjectStatusEnum.Draft && project.EntityStatus != ProjectStatusEnum.Rejected)
                {
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                }

                if (!project.ClientLegalDocuments.Any())
                {
                    throw new GeneralException("El proyecto no tiene registrado contrato con el cliente");
                }

                //The contracts must be good
                foreach (var doc in project.ClientLegalDocuments)
                {
                    // A ClientBusinessId of either null or 0 counts as no client business chosen.
                    if (doc.ClientBusinessId == null || doc.ClientBusinessId == 0)
                    {
                        throw new GeneralException($"Existe un contrato sin especificar la razón social del cliente");
                    }

                    // This relies on enum order: any client status whose value is greater than
                    // Active is refused.
                    if (doc.ClientBusiness.EntityStatus > BELROREN.Domain.Enums.ClientStatusEnum.Active)
                    {
                        throw new GeneralException($"La razón social del cliente {doc.ClientBusiness.CommercialName} no está activa");
                    }

                    if (!doc.ClientBusiness.Documents.Any())
                    {
                        throw new GeneralException($"La razón social {doc.ClientBusiness.CommercialName} no tiene documentos registrados");
                    }

                    // The contract SubTotal must match the sum of its payments not yet Paid, both
                    // rounded to 2 decimals. For example, a SubTotal of 1000.004 against payments
                    // of 600 and 400.001 gives 1000.00 on both sides and passes. The message shows
                    // DocumentAmount, not SubTotal.
                    if (Math.Round(doc.SubTotal, 2) != Math.Round(doc.ClientPayments.Where(x => x.Status != PaymentStatusEnum.Paid).Sum(p => p.SubTotal), 2))
                    {
                        throw new GeneralException($"Existe un contrato del cliente con monto de {doc.DocumentAmount:C} con pendientes en la planificación de pagos");
                    }

                    // Only a contract that passed every check above reaches this line and is
                    // marked Pending.
                    doc.Status = GenericFlowStatusEnum.Pending;
                }

                // Deleted exchange-rate history is left out. The two calls that follow run before
                // the total check below, which reads the Mxn and Usd amounts on expenses and
                // contracts.
                var exchangeCurrencyList = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                project.SetClientDocAndPaymentsExchange(exchangeCurrencyList);
                project.SetExpensesExchange(exchangeCurrencyList);

                // This test sits after the exchange calls, so those calls run even when there are
                // no expenses.
                if (!project.Expenses.Any())
                {
                    throw new GeneralException("El proyecto no tiene registrado estimaciones de gastos");
                }

                // The request fails only when costs exceed the contract subtotals in both
                // currencies. For example, costs of 120 MXN against 100 MXN of subtotals still
                // pass if the USD costs are 6 against 7.
                if (Math.Round(project.Expenses.Sum(e => e.ClientCostMxn), 2) > Math.Round(project.ClientLegalDocuments.Sum(d => d.SubTotalMxn), 2))
                {
                    if (Math.Round(project.Expenses.Sum(e => e.ClientCostUsd), 2) > Math.Round(project.ClientLegalDocuments.Sum(d => d.SubTotalUsd), 2))
                    {
                        throw new GeneralException($"La suma de los costos no puede superar el total del proyecto");
                    }
                }

                //The suppliers must have documents created
                if (project.ProjectProcurementType == ProjectProcurementTypeEnum.PSPM)
                {
                    // PSPM projects must have at least one supplier, each active, each with at
                    // least one contract whose payments add up exactly.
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

                        foreach (var doc in supplier.LegalDocuments)
                        {

                            // Unlike the client side, every supplier payment counts here whatever
                            // its status, and the comparison is against DocumentAmount.
                            if (Math.Round(doc.DocumentAmount, 2) != Math.Round(doc.SupplierPayments.Sum(p => p.SubTotal), 2))
                            {
                                throw new GeneralException($"Existe un contrato del proveedor {supplier.Supplier.Name} con monto de {doc.DocumentAmount:C} con pendientes en la planificación de pagos");
                            }
                            doc.Status = GenericFlowStatusEnum.Pending;
                        }
                    }
                }
                else
                {
                    // For any other procurement type, suppliers are removed from the project's
                    // collection instead of being validated.
                    project.Suppliers.Clear();
                }

                // Loads the logged user, skipping Deleted ones, with the primary profile, the
                // employee extension (for the business unit) and the extra profiles with their own
                // profiles.
                var user = await _repository.SingleOrDefault<User>(
                            p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                            new IncludeSpecificationBase<User>()
                            {
                                Include = p => p.Employee,
                                ThenIncludes = { x => (x as Employee).Profile }
                            },
                            new IncludeSpecificationBase<User>()
                            {
                                Include = p => p.Employee,
                                ThenIncludes = { x => (x as Employee).EmployeeExtension }
                            },
                      new IncludeSpecificationBase<User>()
                            {
                                Include = p => p.Employee,
                                ThenIncludes = { e =>(e as Employee).ExtraProfiles,
                          p=>(p as EmployeeExtraProfile).Profile }
                            }
                );

                // A missing or deleted user is refused.
                if (user == null)
                {
                    throw new GeneralException("El usuario especificado no es válido");
                }

                // Gathers the short names of the primary profile and all extra profiles into one
                // list for the role checks below.
                var userProfiles = new List<string>() { user.Employee.Profile.ShortName };
                userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin grants access only as the primary profile; an extra profile named Admin
                // does not.
                var hasAccess = user.Employee.Profile.ShortName == "Admin";

                // A SubDirector or PMLeader gets access when they are a member of the project.
                if (userProfiles.Any(r => r == "SubDirector" || r == "PMLeader") && project.IsMember(user.EmployeeId))
                {
                    hasAccess = true;
                }

                // A SubDirector or PMLeader also gets access without membership when the project
                // belongs to their own business unit.
                if (userProfiles.Any(r => r == "SubDirector" || r == "PMLeader") && project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId)
                {
                    hasAccess = true;
                }


                // An Operational_Admin gets access only when they are the admin employee of the
                // project's business unit.
                if (userProfiles.Any(r => r == "Operational_Admin") && project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                {
                    hasAccess = true;
                }

                if (!hasAccess)
                {
                    throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
                }

                // Any review issue with Solved set to false blocks submission; with no issues at
                // all, the check passes.
                var hasIssues = await _repository.Search<ProjectIssue>(pi => pi.ProjectId == project.Id);

                if (hasIssues.Any(pi => pi.Solved == false))
                {
                    throw new GeneralException("No se puede registrar el alta de un proyecto con observaciones de la revisión sin resolver");
                }

                //Done!
                project.EntityStatus = ProjectStatusEnum.PendingForApproval;

                #endregion
                //save
                await _unitOfWork.SaveChangesAsync();
                // Publishing happens after the save, so if a notification handler throws, the
                // status change is already stored while the caller still receives the wrapped
                // exception.
                await _mediator.Publish(new ProjectRegisteredEvent(project, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Validation failures also end up here, so callers always see the same outer
                // message; the original message is passed as the second argument.
                throw new GeneralException("Error al registrar el alta del proyecto", ex.Message);
            }
        }


    }

}
