/*
 * Lists the recognizance cancellations that the logged-in user may see, as a MediatR request
 * handler. The handler loads the user with their main and extra profiles and employee extension,
 * and picks a filter from the profile short names. It then searches cancellations with their
 * client invoice and their recognizance's currency type and project loaded. The list goes to the
 * request's output port instead of being returned. Every exception is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Interfaces;
using MediatR;
using System.Linq.Expressions;
using UseCases.RecognizanceCancellationUseCases.Requests;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers
{
    /// <summary>
    /// Caso de uso Listado Avanzado de Cancelaciones de Reconocimientos
    /// </summary>
    public class RecognizanceCancellationAdvancedListInteractor : AsyncRequestHandler<RecognizanceCancellationAdvancedListInputPort>
    {
        /// <summary>
        /// Read repository used twice per request: once to load the logged user, then to search the
        /// cancellations.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        public RecognizanceCancellationAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Handler encargado de procesar el request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="GeneralException"></exception>
        protected override async Task Handle(RecognizanceCancellationAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users with status Deleted count as not found. All three includes go through Employee,
                // because the profile checks and the business-unit filter below read Profile, each
                // extra profile's Profile and EmployeeExtension.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                        new IncludeSpecificationBase<User>()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).Profile }
                        },
                        new IncludeSpecificationBase<User>()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                        },
                        new IncludeSpecificationBase<User>()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).EmployeeExtension }
                        });

                // Null when no user has that id or the matching user is Deleted.
                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The main profile comes first, followed by each extra profile's short name.
                // Duplicates do no harm because the list is only checked with Any.
                var loggedUserProfiles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                loggedUserProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                Expression<Func<RecognizanceCancellation, bool>> filter;

                // The admin group is checked before SubDirector, so it wins. For example, a user
                // with both Consulting and SubDirector sees every non-draft cancellation, not just
                // those of their business unit.
                if (loggedUserProfiles.Any(r => r == "Admin" || r == "NORVATEC_Admin_Manager" || r == "Operational_Admin" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                {
                    // Records with status Draft are left out here and in the SubDirector filter.
                    filter = p => p.Status != BELROREN.Domain.Enums.GenericFlowStatusEnum.Draft;
                }
                else if (loggedUserProfiles.Any(r => r == "SubDirector"))
                {
                    // Null when the employee has no extension or the extension has no business
                    // unit. The SubDirector then sees only the cancellations they requested.
                    var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                    // With businessUnitId 5, a non-draft record matches when its recognizance's
                    // project has business unit 5, or the recognizance itself has unit 5, or the
                    // logged employee requested the recognizance.
                    filter = p => p.Status != BELROREN.Domain.Enums.GenericFlowStatusEnum.Draft && ((businessUnitId != null && (p.Recognizance.Project.TelnelorBusinessUnitId == businessUnitId || p.Recognizance.BusinessUnitId == businessUnitId)) || p.Recognizance.RequestedByEmployeeId == loggedUser.EmployeeId);
                }
                else
                {
                    // This is thrown inside the try, so the catch below wraps it. Its text ends up
                    // as the second argument of the outer exception.
                    throw new GeneralException("No tiene permisos para visualizar cancelaciones de reconocimientos");
                }

                // Both includes start at Recognizance, which loads CurrencyType and Project
                // alongside the ClientInvoice.
                var result = await _repository.Search(filter, new IncludeSpecificationBase<RecognizanceCancellation>(x => x.ClientInvoice),
                        new IncludeSpecificationBase<RecognizanceCancellation>()
                        {
                            Include = p => p.Recognizance,
                            ThenIncludes = { p => (p as Recognizance).CurrencyType }
                        },
                        new IncludeSpecificationBase<RecognizanceCancellation>()
                        {
                            Include = p => p.Recognizance,
                            ThenIncludes = { p => (p as Recognizance).Project }
                        });

                // The output port receives the result; Handle itself returns only a Task.
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // Wraps every failure, including the invalid-user and permission exceptions above.
                // The original message is passed as the second argument.
                throw new GeneralException("Error al listar las cancelaciones de reconocimientos", ex.Message);
            }
        }
    }
}
