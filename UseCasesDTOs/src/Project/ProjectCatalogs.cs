/*
 * Bundles the lookup lists that a project form draws on: clients, countries, generic catalogs for
 * types, assignments, procurements, acceptances and regions, employee lists for each project role,
 * and plain state names.
 */
using System.Collections.Generic;
using UseCasesDTOs.Client;
using UseCasesDTOs.Country;
using UseCasesDTOs.Employee;
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Project
{
    public class ProjectCatalogs
    {
        /// <summary>
        /// Every list starts out empty, so a consumer can enumerate any of them without a null
        /// check even when it was never filled, unless a caller assigns null.
        /// </summary>
        public List<ClientSimpleListItem> Clients { get; set; } = new();
        public List<CountrySimpleListItem> Countries { get; set; } = new();
        public List<GenericCatalog> ProjectTypes { get; set; } = new();
        public List<GenericCatalog> ProjectAssignments { get; set; } = new();
        public List<GenericCatalog> ProjectProcurements { get; set; } = new();
        public List<EmployeeSimpleListItem> EmployeeDirectors { get; set; } = new();
        public List<EmployeeSimpleListItem> EmployeeSubDirectors { get; set; } = new();
        public List<EmployeeSimpleListItem> EmployeePMLeaders { get; set; } = new();
        public List<EmployeeSimpleListItem> EmployeePMSupport { get; set; } = new();
        public List<GenericCatalog> ClientAcceptances { get; set; } = new();
        public List<GenericCatalog> Regions { get; set; } = new();
        public List<string> LocationState { get; set; } = new();
    }
}
