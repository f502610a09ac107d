/*
 * Turns a set of employee document types into a sorted list of id and description entries for one
 * employee status, which is fixed when the presenter is built. Handle keeps only the types whose
 * AvailableIn fits that status, uppercases their descriptions and stores the list in Content.
 * Callers read Content after calling Handle, and each call replaces the previous list.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using BELROREN.Domain.Enums;

using System.Linq;

namespace Presenters.EmployeeDocumentTypePresenters
{
    /// <summary>
    /// Filters document types by the employee status passed to the constructor. Each status sees
    /// its own types plus those marked Ambas.
    /// </summary>
    public class EmployeeDocumentTypeSimpleListPresenter : IPresenter<IEnumerable<EmployeeDocumentType>, List<GenericCatalog>>
    {
        /// <summary>
        /// Compared with EmployeeStatusEnum values cast to byte; a value that matches none of the
        /// cases gives an empty list rather than an error.
        /// </summary>
        private readonly byte _employeeStatusId;

        /// <summary>
        /// The status is stored without any check, so an unknown value only shows up as an empty
        /// Content.
        /// </summary>
        public EmployeeDocumentTypeSimpleListPresenter(byte employeeStatusId)
        {
            _employeeStatusId = employeeStatusId;
        }

        /// <summary>
        /// For Draft, the list keeps Register and All types. For Active and Deregistered, it keeps
        /// Active, Register and All types. For Deleted, it keeps Deregister and All types. Sorting
        /// runs after uppercasing and after any " *" suffix, so Active types "ine" (required) and
        /// "acta" come out as "ACTA", "INE *". A null Description throws on ToUpper, and the
        /// default branch never reads response.
        /// </summary>
        public void Handle(IEnumerable<EmployeeDocumentType> response)
        {
            // Candidato sees Candidato and Ambas types. Vigente and Baja also see Vigente types,
            // and required ones get a trailing " *" (e.g. "INE" becomes "INE *"). Historial sees
            // Historial and Ambas types.
            Content = _employeeStatusId switch
            {
                (byte)EmployeeStatusEnum.Draft => response.Where(d => d.AvailableIn == EmployeeDocumentTypeEnum.Register || d.AvailableIn == EmployeeDocumentTypeEnum.All)
                                                               .Select(p => new GenericCatalog
                                                               {
                                                                   Id = p.Id,
                                                                   Description = p.Description.ToUpper()
                                                               })
                                                               .OrderBy(d => d.Description)
                                                               .ToList(),

                (byte)EmployeeStatusEnum.Active or (byte)EmployeeStatusEnum.Deregistered => response.Where(d => d.AvailableIn == EmployeeDocumentTypeEnum.Active || d.AvailableIn == EmployeeDocumentTypeEnum.Register || d.AvailableIn == EmployeeDocumentTypeEnum.All)
                                                                                              .Select(p => new GenericCatalog
                                                                                              {
                                                                                                  Id = p.Id,
                                                                                                  Description = p.Required ? p.Description.ToUpper() + " *" : p.Description.ToUpper()
                                                                                              })
                                                                                              .OrderBy(d => d.Description)
                                                                                              .ToList(),

                (byte)EmployeeStatusEnum.Deleted => response.Where(d => d.AvailableIn == EmployeeDocumentTypeEnum.Deregister || d.AvailableIn == EmployeeDocumentTypeEnum.All)
                                                             .Select(p => new GenericCatalog
                                                             {
                                                                 Id = p.Id,
                                                                 Description = p.Description.ToUpper()
                                                             })
                                                             .OrderBy(d => d.Description)
                                                             .ToList(),
                _ => new List<GenericCatalog>()
            };
            
        }

        /// <summary>
        /// Null until Handle has run once; afterwards it holds a new list, empty when nothing
        /// matched.
        /// </summary>
        public List<GenericCatalog> Content { get; private set; }
    }
}
