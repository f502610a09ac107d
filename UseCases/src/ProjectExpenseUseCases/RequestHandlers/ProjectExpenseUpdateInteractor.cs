/*
 * Updates one project expense record after checking that it exists, that the project's status
 * allows the change and that the logged-in user may act on that project. Access is granted by the
 * user's main or extra profiles combined with project membership, business unit or being that
 * unit's admin. When the client cost is positive, the new total client cost in USD is checked
 * against the project's client documents. The record is then saved through the unit of work and a
 * ProjectExpenseUpdatedEvent is published. Any failure is rethrown as a single GeneralException.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectExpenseUseCases.Notifications;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.RequestHandlers
{
    /// <summary>
    /// Interactor para actualizar costo/gasto del proyecto (ProjectExpense)
    /// </summary>
    public class ProjectExpenseUpdateInteractor : AsyncRequestHandler<ProjectExpenseUpdateInputPort>
    {
        /// <summary>
        /// Repository used for every read in the handler, and for the final update.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        /// <summary>
        /// Commits the tracked changes; nothing is persisted until SaveChangesAsync is called near
        /// the end of Handle.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Used only to publish the update event after a successful save.
        /// </summary>
        private readonly IMediator _mediator;

        /// <summary>
        /// Constructor de la clase <see cref="ProjectExpenseUpdateInteractor"/>
        /// </summary>
        /// <param name="repository">Patrón repositorio</param>
        /// <param name="unitOfWork">Patrón UnitOfWork</param>
        /// <param name="mediator">Interface para trabajar con MediatR</param>
        public ProjectExpenseUpdateInteractor(ITelnelorRepository repository,
                                              IUnitOfWork unitOfWork,
                                              IMediator mediator)
        {
            this._repository = repository;
            this._unitOfWork = unitOfWork;
            this._mediator = mediator;
        }

        /// <summary>
        /// Método para actualizar un costo/gasto del proyecto
        /// </summary>
        /// <param name="request">Datos de entrada</param>
        /// <param name="cancellationToken">Token</param>
        /// <returns></returns>
        protected override async Task Handle(ProjectExpenseUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The Project includes, StaffList and TelnelorBusinessUnit, are needed for the
                // status, membership and business unit checks below. Expense and CurrencyType are
                // loaded so their ids can be compared with the request.
                var projectExpense = await this._repository.SingleOrDefault<ProjectExpense>(x => x.Id == request.Expense.ProjectExpenseId,
                                                                                            new IncludeSpecificationBase<ProjectExpense>(pe => pe.Expense),
                                                                                            new IncludeSpecificationBase<ProjectExpense>(pe => pe.CurrencyType),
                                                                                            new IncludeSpecificationBase<ProjectExpense>()
                                                                                            {
                                                                                                Include = pe => pe.Project,
                                                                                                ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.Project.Project).StaffList }
                                                                                            },
                                                                                            new IncludeSpecificationBase<ProjectExpense>()
                                                                                            {
                                                                                                Include = pe => pe.Project,
                                                                                                ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.Project.Project).TelnelorBusinessUnit }
                                                                                            });
                // A missing record ends the handler before any status or permission check runs.
                if (projectExpense == null)
                    throw new GeneralException("El registro no existe");

                //Validar status del proyecto
                if ((new List<ProjectStatusEnum>() { ProjectStatusEnum.Hold, ProjectStatusEnum.Draft }
                        .Contains(projectExpense.Project.EntityStatus))
                    && request.Expense.RealSupplierPayment > 0)
                {
                    // Draft and Hold projects may still change estimates, but not real payments.
                    // For example, on a Hold project a RealSupplierPayment of 50 is rejected,
                    // while 0 passes.
                    throw new GeneralException("No puede registrar gastos reales en el status actual del proyecto");
                }

                // Any status outside these four is rejected. Hold and Draft reach this check only
                // when no real payment was sent, because of the check above.
                if (!new List<ProjectStatusEnum>() { ProjectStatusEnum.Hold, ProjectStatusEnum.Approved, ProjectStatusEnum.ApprovedWithException, ProjectStatusEnum.Draft }
                        .Contains(projectExpense.Project.EntityStatus))
                {
                    // GetDescription turns the enum value into the text shown in the message.
                    throw new GeneralException($"El proyecto se encuentra en status {projectExpense.Project.EntityStatus.GetDescription()} y no se le puede actualizar información de costos/gastos");
                }

                // Deleted users are excluded by the filter. The Employee includes load the main
                // profile, the extension (for the business unit) and each extra profile's Profile,
                // all of which the access rules below read.
                var user = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId
                                                                                      && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                                                                                      new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                                                                                      {
                                                                                          Include = p => p.Employee,
                                                                                          ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }
                                                                                      },
                                                                                      new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                                                                                      {
                                                                                          Include = p => p.Employee,
                                                                                          ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).EmployeeExtension }
                                                                                      },
                                                                                      new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                                                                                      {
                                                                                          Include = p => p.Employee,
                                                                                          ThenIncludes = {
                                                                                                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                                                                                                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile
                                                                                                         }
                                                                                      });
                // Null here covers both an unknown id and a deleted user.
                if (user == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main profile comes first, followed by every extra profile's short name, so
                // the role checks below match on either source.
                List<string> profiles = new List<string>() { user.Employee.Profile.ShortName };
                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                //Para administrador tiene acceso global
                bool hasAccess = user.Employee.Profile.ShortName == "Admin";

                //Para Subdirector de PM o PM Leader donde ellos sean el director del proyecto
                if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") 
                    && projectExpense.Project.IsMember(user.EmployeeId))
                {
                    // Membership is decided by Project.IsMember with the employee id, using the
                    // StaffList loaded with the project.
                    hasAccess = true;
                }

                //Para Subdirector de PM o PM Leader donde sea parte de su buisness unit
                if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") 
                    && projectExpense.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension?.BusinessUnitId)
                {
                    // These grants are independent. A SubDirector or PMLeader passes either by
                    // membership or by sharing the project's business unit, and the
                    // null-conditional keeps a missing extension from throwing here.
                    hasAccess = true;
                }

                //Se necesita validar si es administrador PM
                if (profiles.Any(r => r == "Operational_Admin") 
                    && projectExpense.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                {
                    // An Operational_Admin passes only when they are the admin of the project's
                    // own business unit, read from the TelnelorBusinessUnit include.
                    hasAccess = true;
                }

                // The Admin grant checks only the main profile, so an Admin held only as an extra
                // profile does not give access.
                if (!hasAccess)
                {
                    throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
                }

                //Si se actualiza el tipo de moneda, validar el tipo de moneda
                if (projectExpense.CurrencyTypeId != request.Expense.CurrencyTypeId)
                {
                    // The lookup runs only when the currency actually changes, so resending the
                    // same currency costs no query.
                    var currencyType = await _repository.FirstOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(c => c.Id == request.Expense.CurrencyTypeId);
                    if (currencyType == null)
                    {
                        throw new GeneralException("El tipo de moneda no es válido");
                    }
                    // Only the navigation property is assigned; CurrencyTypeId is not set directly
                    // here.
                    projectExpense.CurrencyType = currencyType;
                }

                // The request values overwrite the tracked entity before the total check below, so
                // that check sees the new client cost and currency.
                projectExpense.ClientCost = request.Expense.ClientCost;
                projectExpense.EstimatedSupplierPayment = request.Expense.EstimatedSupplierPayment;
                projectExpense.RealSupplierPayment = request.Expense.RealSupplierPayment;
                projectExpense.Notes = request.Expense.Notes;
                projectExpense.ExpenseType = (ExpenseTypeEnum)request.Expense.ExpenseTypeId;
                // Date drops the time of day, so only the calendar day is stored.
                projectExpense.RegisterDate = request.Expense.RegisterDate.Date;

                // The total check runs only for a positive client cost, so setting it to zero or
                // below skips it.
                if (request.Expense.ClientCost > 0)
                {
                    //validar que la sumatoria del costo del cliente de todos los registros no suba del monto del proyecto
                    var proyectExpenses = await this._repository.Search<ProjectExpense>(t => t.ProjectId == projectExpense.ProjectId
                                                                                          , new IncludeSpecificationBase<ProjectExpense>(x => x.CurrencyType));
                    // ClientPayments is included because SetClientDocAndPaymentsExchange works on
                    // each document together with its payments.
                    var projectClientLegalDocuments = await _repository.Search<ProjectClientLegalDocument>(p => p.ProjectId == projectExpense.ProjectId,
                                                                                                           new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.CurrencyType),
                                                                                                           new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.ClientPayments));

                    //Se traen los tipos de monedas
                    var currencyTypeHistory = await _repository.SearchNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);


                    //Estandarizar montos: Se setean los tipos de cambio de los montos del proyecto y costos
                    projectClientLegalDocuments.ToList().ForEach(x => x.SetClientDocAndPaymentsExchange(currencyTypeHistory));
                    // The Usd values summed below are read after these calls, so the exchange
                    // setup has to run on every document and expense first.
                    proyectExpenses.ToList().ForEach(x => x.SetExpenseExchange(currencyTypeHistory));
                    // The edited record gets its own call because its currency and amounts were
                    // just changed in memory.
                    projectExpense.SetExpenseExchange(currencyTypeHistory);

                    // The stored copy of this record is excluded by Id and replaced with the
                    // edited value. For example, with other expenses at 300 and 200, an update to
                    // 600 and document subtotals of 1000, the total is 1100 and the update is
                    // rejected.
                    decimal totalClientCostUsd = proyectExpenses.Where(e => e.Id != projectExpense.Id)
                                                                .Sum(e => e.ClientCostUsd)
                                               + projectExpense.ClientCostUsd;
                    // The ceiling is the sum of SubTotalUsd over all of the project's client legal
                    // documents.
                    decimal totalClientUSD = projectClientLegalDocuments.Sum(d => d.SubTotalUsd);
                    //la suma del costo del proyecto no puede ser mayor que los montos de las contrataciones del proyecto
                    if (Math.Round(totalClientCostUsd, 4) > Math.Round(totalClientUSD, 4))
                    {
                        // Both sides are rounded to four decimals first, so 1000.00004 against
                        // 1000.00001 compares as equal and passes.
                        throw new GeneralException("El total del costo del cliente no puede superar el monto total del proyecto");
                    }
                }

                // The expense catalog check comes after the total check, so an invalid ExpenseId
                // is reported only once the totals have passed.
                if (projectExpense.ExpenseId != request.Expense.ExpenseId )
                {
                    // Deleted catalog expenses count as invalid, just like unknown ids.
                    var expense = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.Expense>(t => t.Id == request.Expense.ExpenseId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                    if (expense == null)
                        throw new GeneralException("El identificador del gasto no es válido");

                    // As with the currency, only the navigation property is replaced.
                    projectExpense.Expense = expense;
                }

                // Update and save happen only after every validation has passed, so a rejected
                // request leaves the record unchanged in storage.
                this._repository.Update<ProjectExpense>(projectExpense);
                await _unitOfWork.SaveChangesAsync();

                // Publishing follows the save, so handlers are notified only once the changes are
                // stored. The event carries the user's full name and the updated entity.
                await this._mediator.Publish(new ProjectExpenseUpdatedEvent(user.Employee.FullName, projectExpense), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is wrapped here.
                // Callers get the generic message, with the original message passed as the second
                // argument.
                throw new GeneralException("Error al actualizar el costo/gasto del proyecto", ex.Message);
            }
        }
    }
}
