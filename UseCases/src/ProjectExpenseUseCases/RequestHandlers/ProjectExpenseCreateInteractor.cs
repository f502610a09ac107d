/*
 * Validates and stores one new ProjectExpense, then publishes ProjectExpenseCreatedEvent. Handle
 * works in a fixed order: it loads the project, applies the status gates, loads the user and
 * decides access, resolves the currency and the concept, and builds the entry. It then converts
 * the project's entries with the exchange history, enforces the client cost cap, works out whether
 * real spend passes the estimate, saves and publishes. Any failure, the handler's own
 * GeneralExceptions included, reaches the caller wrapped in one GeneralException whose second
 * argument holds the inner message.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectExpenseUseCases.Notifications;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.RequestHandlers;

/// <summary>
/// Adds a cost/expense entry to a project, with the checks of ProjectExpenseUpdateInteractor (project
/// status, user's access, currency, expense concept, client cost cap), then announces it.
/// </summary>
public class ProjectExpenseCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ProjectExpenseCreateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(ProjectExpenseCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var data = request.ProjectExpenseData;
            // StaffList and TelnelorBusinessUnit are loaded because the access rules below read
            // the project's membership and the unit's EmployeeAdminId.
            var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectId,
                new IncludeSpecificationBase<Project>(p => p.StaffList),
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit));
            if (project == null)
                throw new GeneralException("El proyecto no existe");

            // Hold and Draft projects accept estimates only. A Draft entry with
            // RealSupplierPayment 0 goes on to the next gate, while one with 250 stops here.
            if (new List<ProjectStatusEnum>() { ProjectStatusEnum.Hold, ProjectStatusEnum.Draft }.Contains(project.EntityStatus)
                && data.RealSupplierPayment > 0)
            {
                throw new GeneralException("No puede registrar gastos reales en el status actual del proyecto");
            }

            // Only Hold, Approved, ApprovedWithException and Draft accept entries; any other
            // status is refused, with its description in the message.
            if (!new List<ProjectStatusEnum>() { ProjectStatusEnum.Hold, ProjectStatusEnum.Approved, ProjectStatusEnum.ApprovedWithException, ProjectStatusEnum.Draft }
                    .Contains(project.EntityStatus))
            {
                throw new GeneralException($"El proyecto se encuentra en status {project.EntityStatus.GetDescription()} y no se le puede registrar información de costos/gastos");
            }

            // The main Profile, EmployeeExtension and each ExtraProfile with its Profile are
            // loaded because the access rules below read all of them.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } },
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });
            if (user == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Holds the main profile plus every extra profile by ShortName; the role rules below
            // match against this combined list.
            List<string> profiles = new List<string>() { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Admin counts only as the main profile, while the other roles count from any profile.
            // Each rule can only switch access on, so one match is enough.
            bool hasAccess = user.Employee.Profile.ShortName == "Admin";
            // For example, a user with PMLeader as an extra profile who is on the project's staff
            // passes here even when the business units differ.
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") && project.IsMember(user.EmployeeId))
                hasAccess = true;
            // Same roles, granted instead by belonging to the project's business unit.
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") && project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension?.BusinessUnitId)
                hasAccess = true;
            // Operational_Admin passes only for the employee set as admin of the project's
            // business unit.
            if (profiles.Any(r => r == "Operational_Admin") && project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                hasAccess = true;
            if (!hasAccess)
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

            var currencyType = await _repository.FirstOrDefault<CurrencyType>(c => c.Id == data.CurrencyTypeId);
            if (currencyType == null)
                throw new GeneralException("El tipo de moneda no es válido");

            // A deleted expense concept is treated the same as a missing one.
            var expense = await _repository.SingleOrDefault<Expense>(t => t.Id == data.ExpenseId && t.Status != GeneralStatusEnum.Deleted);
            if (expense == null)
                throw new GeneralException("El identificador del gasto no es válido");

            // RegisterDate keeps only its date part, and ExpenseType is a plain cast of the
            // incoming number.
            var projectExpense = new ProjectExpense
            {
                Project = project,
                Expense = expense,
                CurrencyType = currencyType,
                ClientCost = data.ClientCost,
                EstimatedSupplierPayment = data.EstimatedSupplierPayment,
                RealSupplierPayment = data.RealSupplierPayment,
                Notes = data.Notes,
                ExpenseType = (ExpenseTypeEnum)data.ExpenseTypeId,
                RegisterDate = data.RegisterDate.Date
            };

            // These are the project's existing entries, loaded with tracking and without the new
            // one, which each sum below adds separately.
            var projectExpenses = await _repository.Search<ProjectExpense>(t => t.ProjectId == project.Id, new IncludeSpecificationBase<ProjectExpense>(x => x.CurrencyType));
            var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            // The sums below read the Usd values, so both the existing entries and the new one are
            // converted first.
            projectExpenses.ForEach(x => x.SetExpenseExchange(currencyTypeHistory));
            projectExpense.SetExpenseExchange(currencyTypeHistory);

            // The sum of the client costs, this entry included, may not exceed the project's
            // contracts (checked only for a positive client cost, as in the update).
            if (data.ClientCost > 0)
            {
                // Contracts are loaded with their currency and payments and converted the same
                // way, so that SubTotalUsd is comparable with the cost total.
                var projectClientLegalDocuments = await _repository.Search<ProjectClientLegalDocument>(p => p.ProjectId == project.Id,
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.CurrencyType),
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.ClientPayments));
                projectClientLegalDocuments.ForEach(x => x.SetClientDocAndPaymentsExchange(currencyTypeHistory));

                decimal totalClientCostUsd = projectExpenses.Sum(e => e.ClientCostUsd) + projectExpense.ClientCostUsd;
                decimal totalClientUSD = projectClientLegalDocuments.Sum(d => d.SubTotalUsd);
                // Both sides are rounded to 4 decimals, so 1000.00004 against 1000.00001 counts as
                // equal and passes, while 1000.0001 against 1000 fails.
                if (Math.Round(totalClientCostUsd, 4) > Math.Round(totalClientUSD, 4))
                {
                    throw new GeneralException("El total del costo del cliente no puede superar el monto total del proyecto");
                }
            }

            // Real spend of this concept, this entry included, against its estimate.
            var realSum = projectExpenses.Where(p => p.ExpenseId == expense.Id && p.ExpenseType == ExpenseTypeEnum.Real).Sum(p => p.RealSupplierPaymentUsd);
            var estimatedSum = projectExpenses.Where(p => p.ExpenseId == expense.Id && p.ExpenseType == ExpenseTypeEnum.Estimated).Sum(p => p.EstimatedSupplierPaymentUsd);
            // The new entry's RealSupplierPaymentUsd is added whatever its ExpenseType. With
            // estimates of 1000, earlier real spend of 700 and a new real 400, the total is 1100 >
            // 1000, so the flag is true. The flag only travels in the event and never blocks the
            // save.
            var estimatedExceeded = realSum + projectExpense.RealSupplierPaymentUsd > estimatedSum;

            // Create only stages the entry; nothing is stored until SaveChangesAsync runs.
            await _repository.Create(projectExpense);
            await _unitOfWork.SaveChangesAsync();

            // The event is published after the save, so a failing event handler leaves the entry
            // stored while the caller still receives the wrapped error.
            await _mediator.Publish(new ProjectExpenseCreatedEvent(user.Employee.FullName, projectExpense, estimatedExceeded), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al registrar el costo/gasto del proyecto", ex.Message);
        }
    }
}
