/*
 * Gathers the lookup lists a project form needs and pushes them to the request's output port. The
 * handler first checks that the logged-in user exists and is not deleted. It then runs one
 * repository query per catalog: clients with their businesses, countries, project types,
 * assignments, four employee groups by profile, client acceptances, regions and the distinct
 * project location states. It maps each result to a simple list item, sorts it by its display
 * text, and hands the assembled catalogs to the output port. Any failure on the way is rethrown as
 * one general catalog-loading error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Client;
using UseCasesDTOs.Employee;
using UseCasesDTOs.Project;
using UseCasesDTOs.Country;
using UseCasesDTOs._Common;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// Nothing is returned from the handler; the result reaches the caller only through the output
    /// port carried by the request.
    /// </summary>
    public class ProjectLoadCatalogsInteractor : AsyncRequestHandler<ProjectLoadCatalogsInputPort>
    {

        readonly ITelnelorReadRepository _repository;


        public ProjectLoadCatalogsInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The queries run one after another, each awaited before the next. The output port is
        /// called only after every catalog is built, so a failure in any query means no catalogs
        /// are delivered.
        /// </summary>
        protected override async Task Handle(ProjectLoadCatalogsInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only a user that is not deleted counts here, so a deleted account is rejected
                // like a missing one.
                var userExists = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted);
                if (userExists == null)
                {
                    // This exception is raised inside the try block, so the catch below wraps it
                    // in the general catalog-loading error.
                    throw new GeneralException("El usuario autenticado no existe");
                }

                // The include keeps only businesses whose status is not Deleted. That filtered
                // list is what the loop further down expands into extra client entries.
                var clients = await _repository.Search<Client>(t => t.Status == GeneralStatusEnum.Active, new IncludeSpecificationBase<Client>(c => c.ClientBusinesses.Where(cb => cb.EntityStatus != ClientStatusEnum.Deleted)));
                var countries = await _repository.Search<Country>(t => t.Status == GeneralStatusEnum.Active);
                var projectTypes = await _repository.Search<ProjectType>(t => t.Status == GeneralStatusEnum.Active);
                var projectAssignments = await _repository.Search<ProjectAssignment>(t => t.Status == GeneralStatusEnum.Active);
                // An employee qualifies by holding profile 2 as the main profile or as one of the
                // extra profiles. Deregistered and TemporalActive employees are included along
                // with Active ones. The next three queries use the same rule with profiles 5, 3
                // and 4.
                var directors = await _repository.Search<Employee>(p => (p.ProfileId == 2 || p.ExtraProfiles.Any(ep => ep.ProfileId == 2)) && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.Deregistered || p.Status == EmployeeStatusEnum.TemporalActive));
                var pmSupport = await _repository.Search<Employee>(p => (p.ProfileId == 5 || p.ExtraProfiles.Any(ep => ep.ProfileId == 5)) && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.Deregistered || p.Status == EmployeeStatusEnum.TemporalActive));
                var subDirectors = await _repository.Search<Employee>(p => (p.ProfileId == 3 || p.ExtraProfiles.Any(ep => ep.ProfileId == 3)) && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.Deregistered || p.Status == EmployeeStatusEnum.TemporalActive));
                var pmLeaders = await _repository.Search<Employee>(p => (p.ProfileId == 4 || p.ExtraProfiles.Any(ep => ep.ProfileId == 4)) && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.Deregistered || p.Status == EmployeeStatusEnum.TemporalActive));
                var clientAcceptances = await _repository.Search<ClientAcceptanceBy>(t => t.Status == GeneralStatusEnum.Active);
                var regions = await _repository.Search<Region>(t => t.Status == GeneralStatusEnum.Active);

                //Estados de locación
                var locationState = _repository.GetAllAsQueryable<Project>().Select(p => p.Location.State).Distinct().ToList();

                // Each client produces one entry for itself plus one entry per remaining business,
                // and every entry carries the client's Id. For example, a client named Acme with
                // businesses North and South gives LargeName values "ACME", "ACME (NORTH)" and
                // "ACME (SOUTH)", taking the business rows' Client name as Acme.
                var clientsList = new List<ClientSimpleListItem>();
                foreach (var client in clients)
                {
                    clientsList.Add(new ClientSimpleListItem
                    {
                        Id = client.Id,
                        Name = client.Name?.ToUpper(),
                        LargeName = client.Name?.ToUpper(),
                    });
                    // If no business survived the include filter, only the client's own entry is
                    // added.
                    if (client.ClientBusinesses.Any())
                    {
                        clientsList.AddRange(client.ClientBusinesses.Select(c => new ClientSimpleListItem
                        {
                            Id = client.Id,
                            Name = client.Name?.ToUpper(),
                            LargeName = c.Client.Name?.ToUpper() + " (" + c.CommercialName.ToUpper() + ")",
                        }));
                    }
                }

                // Every list is sorted by its display text, and the clients are sorted by
                // LargeName. Because "ACME" is a prefix of "ACME (NORTH)", a client's own entry
                // sorts before its business entries. The procurement catalog lists every member of
                // its enum, with the underlying int as Id. The location states are drawn from all
                // projects; blank or null states are dropped before they are sorted.
                var catalogs = new ProjectCatalogs
                {
                    Clients = clientsList.OrderBy(p => p.LargeName).ToList(),
                    Countries = countries.Select(c => new CountrySimpleListItem
                    {
                        Id = c.Id,
                        Abbrev = c.Abbrev,
                        Description = c.Description,
                    }).OrderBy(p => p.Description).ToList(),
                    ProjectTypes = projectTypes.Select(p => new GenericCatalog
                    {
                        Id = p.Id,
                        Description = p.Description,
                    }).OrderBy(p => p.Description).ToList(),
                    ProjectAssignments = projectAssignments.Select(p => new GenericCatalog
                    {
                        Id = p.Id,
                        Description = p.Description,
                    }).OrderBy(p => p.Description).ToList(),
                    ProjectProcurements = Enum.GetValues(typeof(ProjectProcurementTypeEnum)).Cast<ProjectProcurementTypeEnum>().Select(t => new GenericCatalog
                    {
                        Id = (int)t,
                        Description = t.GetDescription()
                    }).OrderBy(p => p.Description).ToList(),
                    EmployeeDirectors = directors.Select(e => new EmployeeSimpleListItem
                    {
                        Id = e.Id,
                        FullName = e.FullNameWithDeregisterStatus,
                    }).OrderBy(p => p.FullName).ToList(),
                    EmployeeSubDirectors = subDirectors.Select(e => new EmployeeSimpleListItem
                    {
                        Id = e.Id,
                        FullName = e.FullNameWithDeregisterStatus,
                    }).OrderBy(p => p.FullName).ToList(),
                    EmployeePMLeaders = pmLeaders.Select(e => new EmployeeSimpleListItem
                    {
                        Id = e.Id,
                        FullName = e.FullNameWithDeregisterStatus,
                    }).OrderBy(p => p.FullName).ToList(),
                    EmployeePMSupport = pmSupport.Select(e => new EmployeeSimpleListItem
                    {
                        Id = e.Id,
                        FullName = e.FullNameWithDeregisterStatus,
                    }).OrderBy(p => p.FullName).ToList(),
                    ClientAcceptances = clientAcceptances.Select(p => new GenericCatalog
                    {
                        Id = p.Id,
                        Description = p.Description,
                    }).OrderBy(p => p.Description).ToList(),
                    Regions = regions.Select(p => new GenericCatalog
                    {
                        Id = p.Id,
                        Description = p.Description,
                    }).OrderBy(p => p.Description).ToList(),
                    LocationState = locationState.Where(p => !string.IsNullOrWhiteSpace(p)).OrderBy(p => p).ToList(),
                };

                // The output port receives the catalogs only after all lists are built.
                request.OutputPort.Handle(catalogs);
            }
            catch (Exception e)
            {

                // Every exception, including the missing-user one, is replaced by this error. The
                // caught exception's message is passed as the second argument, and the original
                // exception object is not attached.
                throw new GeneralException("Error al cargar los catálogos necesarios para el proyecto", e.Message);
            }
        }


    }
}
