/*
 * Lists the man-hours employee records of one period that the logged-in user may see, based on
 * that user's profiles. The handler loads the user with the main and extra profiles, builds a
 * filter from the first matching profile in a fixed priority order, and runs the search with
 * related data included. It pushes the result to the request's output port instead of returning
 * it, and wraps any failure in a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    public class ManHoursEmployeeListInteractor : AsyncRequestHandler<ManHoursEmployeeListInputPort>
    {
        /// <summary>
        /// Read-only repository used for both the user lookup and the man-hours search.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public ManHoursEmployeeListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ManHoursEmployeeListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Loads the employee's main profile and each extra profile's Profile so their
                // short names can be read below. Users with status Deleted count as not found.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,                    
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee,            
                        ThenIncludes = { e => (e as Employee)!.Profile} },                    
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee,               
                        ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } });         

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Perfiles del usuario
                var extProfiles = new List<string> { loggedUser.Employee!.Profile!.ShortName };
                // The main profile's short name comes first, then each extra profile's; duplicates
                // do no harm because the list is only checked with Any.
                extProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile!.ShortName));

                Expression<Func<ManHoursEmployee, bool>> expression;
                // The order of these checks sets priority: a user holding both
                // NORVATEC_Admin_Manager and Operational_Admin gets this first filter, which lists
                // only employees that cannot register HH.
                if (extProfiles.Any(e => e == "NORVATEC_Admin_Manager"))
                {
                    expression = p => p.ManHoursPeriodId == request.PeriodId && !p.CanRegisterHH;
                }
                else if (extProfiles.Any(p => p == "Operational_Admin_HH"))
                {
                    expression = p => p.ManHoursPeriodId == request.PeriodId && p.CanRegisterHH;
                }
                else if (extProfiles.Any(e => e == "Operational_Admin"))
                {
                    // Limits Operational_Admin to registrable rows of the period where the user
                    // administers the employee's business unit or the row is the user's own.
                    expression = p => p.ManHoursPeriodId == request.PeriodId && p.CanRegisterHH && (p.EmployeeBusinessUnit!.EmployeeAdminId == loggedUser.EmployeeId || p.EmployeeId == loggedUser.EmployeeId);
                }
                else
                {
                    // A user with none of the three profiles is refused.
                    throw new GeneralException("No tiene permisos para visualizar el listado de HH");
                }

                // Each returned row also carries its Employee, ManHours, EmployeeBusinessUnit and
                // ManHoursPeriod.
                var list = await _repository.Search<ManHoursEmployee>(expression,
                    new IncludeSpecificationBase<ManHoursEmployee>(p => p.Employee),
                    new IncludeSpecificationBase<ManHoursEmployee>(p => p.ManHours),
                    new IncludeSpecificationBase<ManHoursEmployee>(p => p.EmployeeBusinessUnit),
                    new IncludeSpecificationBase<ManHoursEmployee>(p => p.ManHoursPeriod));

                // The handler returns no value; the list reaches the caller only through the
                // output port.
                request.OutputPort.Handle(list);
            }
            catch (Exception ex)
            {
                // This also catches the two GeneralExceptions thrown above and rewraps them with
                // this generic message, passing the original message as the second argument.
                throw new GeneralException("Error al listar los colaboradores para HH", ex.Message);
            }
        }
    }
}
