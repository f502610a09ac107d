/*
 * Lists the recognizances the logged-in user may see and passes them to the request's output port
 * instead of returning them. It loads the user's employee with the main profile, the extension and
 * the extra profiles, then gathers the profile short names. The names pick a filter.
 * Administrative roles see recognizances with a non-default status plus their own requests.
 * SubDirector sees those tied to their business unit plus their own. Anyone else is refused.
 */
using BELROREN.Domain;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.RequestHandlers;

public class RecognizanceAdvancedListInteractor : AsyncRequestHandler<RecognizanceAdvancedListInputPort>
{
    private readonly BELROREN.Domain.Interfaces.ITelnelorReadRepository _repository;
    public RecognizanceAdvancedListInteractor(BELROREN.Domain.Interfaces.ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(RecognizanceAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Obtener usuario logueado
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                {
                    new IncludeSpecificationBase<User>
                    {
                        // Each include restarts from Employee because each ThenIncludes chain
                        // follows a separate branch; the ExtraProfiles chain must also load
                        // Profile for the short names used below.
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).ExtraProfiles,
                            p => (p as EmployeeExtraProfile).Profile
                        }
                    }});
            // A missing or deleted user gives null here, and the exception is rewrapped by the
            // catch below.
            if (loggedUser == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Requires Employee and Profile to be loaded and non-null; otherwise the null access
            // is caught and rewrapped like any other error.
            var profiles = new List<string> { loggedUser.Employee.Profile.ShortName };
            profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));


            Expression<Func<Recognizance, bool>> filter;
            // Any profile in the list counts, so an extra profile alone grants admin visibility,
            // and admin is checked before SubDirector so it wins when both are present.
            if (profiles.Any(r => r == "Admin" || r == "NORVATEC_Admin_Manager" || r == "Operational_Admin" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                filter = p => p.Status != default || p.RequestedByEmployeeId == loggedUser.EmployeeId;
            else if (profiles.Any(r => r == "SubDirector"))
            {
                // Null when the employee has no extension or no unit, which leaves only the user's
                // own requests matching.
                var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                filter = p => (businessUnitId != null && (p.Project.TelnelorBusinessUnitId == businessUnitId
                || p.BusinessUnitId == businessUnitId)) || p.RequestedByEmployeeId == loggedUser.EmployeeId;
            }
            else
                throw new GeneralException("No tiene permisos para visualizar reconocimientos");

            request.OutputPort.Handle(await _repository.Search(filter, new IncludeSpecificationBase<Recognizance>[] {
                new IncludeSpecificationBase<Recognizance>(p => p.Project),
                new IncludeSpecificationBase<Recognizance>(p=>p.ClientBusiness),
                new IncludeSpecificationBase<Recognizance>(p=>p.CurrencyType)
            }));

        }
        catch (Exception ex)
        {

            // Every failure, including the permission and user errors above, surfaces under this
            // one message with the inner message attached.
            throw new GeneralException("Error al listar los reconocimientos", ex.Message);
        }
    }
}
