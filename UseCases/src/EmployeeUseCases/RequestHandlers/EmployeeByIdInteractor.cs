/*
 * Loads one non-deleted employee by id, with its profile, extension lookups, extra profiles,
 * documents, user account and deregistration details, and hands it to the request's output port
 * instead of returning it. The MediatR handler returns no value, so callers read the result only
 * through whatever presenter the request carries. Any failure, including not finding the employee,
 * comes out as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases._Common;
using UseCases.EmployeeUseCases.Requests;
namespace UseCases.EmployeeUseCases.RequestHandlers
{
    /// <summary>
    /// Registered as a MediatR handler for EmployeeByIdInputPort; the base type's Handle returns a
    /// bare Task, so the employee never travels back through the mediator.
    /// </summary>
    public class EmployeeByIdInteractor : AsyncRequestHandler<EmployeeByIdInputPort>
    {
        /// <summary>
        /// Read-only repository; this handler only queries and never saves.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public EmployeeByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each EmployeeExtension spec repeats the same Include with a different
                // ThenInclude, so every lookup off the extension is loaded. The cast to the
                // concrete type lets each ThenInclude reach that type's members. Address!.Country
                // goes two levels deep, loading the address and then its country.
                var employee = await _repository.SingleOrDefault<Employee>(e => e.Id == request.EmployeeId && e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>(x => x.Profile),
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.CurrencyType } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.BusinessUnit } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.TelnelorUnit } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.EmployeeJobTitle } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.EmployeeJobLevel } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.ComputerSupplier } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.ContractType } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.Benefit } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension)!.Address!.Country } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.ExtraProfiles, ThenIncludes = { ep => (ep as EmployeeExtraProfile)!.Profile } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.Documents, ThenIncludes = { d => (d as EmployeeDocument)!.DocumentType } },
                    new IncludeSpecificationBase<Employee>(x => x.UserAccount),
                    new IncludeSpecificationBase<Employee> { Include = p => p.DeregisteredEmployee, ThenIncludes = { de => (de as DeregisteredEmployee)!.DeregisterType } },
                    new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { p => (p as EmployeeExtension)!.DifferentialScheme } });

                // A missing id and an excluded Deleted employee both end here and give the same
                // error.
                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // The presenter receives the fully loaded entity; it is only reached once the null
                // check has passed.
                request.OutputPort.Handle(employee!);
            }
            catch (Exception ex)
            {
                // This also catches the not-found GeneralException thrown above and any exception
                // from the output port. Each is rethrown under this general message, with the
                // caught exception's message passed as the second argument.
                throw new GeneralException("Error al seleccionar el colaborador", ex.Message);
            }
        }
    }
}
