/*
 * Builds the project list for the logged-in user and passes it to the request's output port. It
 * first loads the user, skipping deleted ones, together with the employee's main profile, extra
 * profiles and extension. The profile short names decide whether every project is read or only
 * those tied to the user's staff assignments or business unit. A second filter then hides canceled
 * projects from most users. Every project gets exchange rates from one shared currency history
 * before the list is handed on.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using System.Data;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Enums;
using System.Linq;
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases.ProjectUseCases.Requests;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectAdvancedListInteractor: AsyncRequestHandler<ProjectAdvancedListInputPort>
{
    /// <summary>
    /// Single source for the user, project and currency-history reads in Handle.
    /// </summary>
    private readonly ITelnelorRepository _repository;

    public ProjectAdvancedListInteractor(ITelnelorRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(ProjectAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            //Obtengo el usuario loggueado
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status!=GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                { 
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } }, 
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
                });
            // A deleted or unknown user ends up here; the exception is caught below and rewrapped
            // with its message.
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");
            // Holds the main profile first and then each extra one, duplicates included; the
            // checks below only use Any and All, so order and repeats do not matter.
            List<string> userProfiles = new List<string>();
            userProfiles.Add(loggedUser.Employee.Profile.ShortName);
            userProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Defines an array of include specifications with additional relationships to include when fetching projects
            IncludeSpecificationBase<Project>[] specList = new IncludeSpecificationBase<Project>[]
            {
                new IncludeSpecificationBase<Project>(p=>p.TelnelorBusinessUnit),
                new IncludeSpecificationBase<Project>(p=>p.Client),
                new IncludeSpecificationBase<Project> { Include = p=>p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).CurrencyType } },
                new IncludeSpecificationBase<Project>(p=>p.Region),
                new IncludeSpecificationBase<Project>(p=>p.ProjectIssues)
            };

            // Users without a listed profile see a project if they are on its staff and their
            // assignment has not ended, or the project's estimated end is already past, or the
            // project belongs to their business unit.
            List<Project> listItems;

            // Retrieves projects to be shown based on user profiles
            if (userProfiles.Any(r => r == "Admin" || r == "Operational_Admin" || r == "NORVATEC_Admin_Manager" || r == "Contractual" || r == "Acc_Rec_Payable" || r == "NORVATEC_Financial_Controller" || r=="Consulting"))
                listItems = await _repository.GetAll<Project>(specList);
            else
                listItems = await _repository.Search<Project>(p => p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today)) || p.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId, specList);
            // Example: profiles {"Contractual"} read every project here, yet still lose canceled
            // ones unless they are the employee admin of that project's business unit;
            // {"PMLeader"} keeps them.
            if (userProfiles.All(r => r != "Admin" && r != "PMLeader"))
                listItems = listItems.Where(p => p.EntityStatus!=ProjectStatusEnum.Canceled || p.TelnelorBusinessUnit.EmployeeAdminId==loggedUser.EmployeeId).ToList();
            // Read once without tracking and shared by every project below, so the per-project
            // step adds no database reads.
            List<CurrencyTypeHistory> currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            listItems.ForEach(x =>
            {
                //Asigno ExchangeRateClientDoc y ExchangeRatePayment de historia
                x.SetClientDocAndPaymentsExchange(currencyTypeHistory);
            });
            // Calls the OutputPort handler to pass the resulting projects to the output process
            request.OutputPort.Handle(listItems);

        }
        catch (Exception ex)
        {
            // Only the caught exception's message is passed on, including for the invalid-user
            // case above.
            throw new GeneralException("Error al listar los proyectos", ex.Message);
        }
    }
}
