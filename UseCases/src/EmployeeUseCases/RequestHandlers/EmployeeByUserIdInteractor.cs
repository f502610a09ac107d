/*
 * Looks up one employee by the id of its linked user account, as a MediatR request handler, and
 * hands the loaded entity to the request's output port. The repository query filters out deleted
 * employees and eager-loads the profile, extension lookups, extra profiles, documents, user
 * account and deregistration data in one call. A missing employee raises an error instead of
 * reaching the output port. Any failure leaves the handler as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;

using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers
{
    /// <summary>
    /// Derives from the MediatR handler for requests with no response value, so the result goes out
    /// through OutputPort rather than as a return value.
    /// </summary>
    public class EmployeeByUserIdInteractor : AsyncRequestHandler<EmployeeByUserIdInputPort>
    {
        /// <summary>
        /// The read repository is injected by constructor and used only for the single lookup in
        /// Handle.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public EmployeeByUserIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeByUserIdInputPort request, CancellationToken cancellationToken)
        {
            // Each nested navigation under EmployeeExtension gets its own include entry that
            // repeats the parent Include with one ThenInclude. Adding another related entity to
            // the result means adding another entry here.
            try
            {
                // Employees with status Deleted are treated as absent and end in the same not-found
                // error. SingleOrDefault returns null when nothing matches.
                var employee = await _repository.SingleOrDefault<Employee>(e => e.UserAccount.Id == request.UserId
                 && e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>[]
                    {
                        new IncludeSpecificationBase<Employee>(x => x.Profile),
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).CurrencyType } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).BusinessUnit } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).TelnelorUnit } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).EmployeeJobTitle } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).EmployeeJobLevel } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).ComputerSupplier } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).ContractType } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).Benefit } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { ee => (ee as EmployeeExtension).Address.Country } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.ExtraProfiles, ThenIncludes = { ep => (ep as EmployeeExtraProfile).Profile } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.Documents, ThenIncludes = { d => (d as EmployeeDocument).DocumentType } },
                        new IncludeSpecificationBase<Employee>(x => x.UserAccount), //Get UserId
                        new IncludeSpecificationBase<Employee> { Include = p => p.DeregisteredEmployee, ThenIncludes = { de => (de as DeregisteredEmployee).DeregisterType } },
                        new IncludeSpecificationBase<Employee> { Include = e => e.EmployeeExtension, ThenIncludes = { p => (p as EmployeeExtension).DifferentialScheme } }
                    }
                );

                // A null here means no non-deleted employee is linked to that user id.
                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // The output port receives the tracked domain entity itself, with all included
                // navigations already loaded.
                request.OutputPort.Handle(employee);

            }
            catch (Exception ex)
            {
                // Every exception from the try block, including the not-found GeneralException
                // thrown above, is caught here and rethrown with this message and the caught
                // exception's Message as the second argument.
                throw new GeneralException("Error al consultar el colaborador", ex.Message);
            }
        }

    }
}
