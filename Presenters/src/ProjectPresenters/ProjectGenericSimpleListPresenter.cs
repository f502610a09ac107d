/*
 * Builds an Id/description catalog of projects, with upper-cased names sorted alphabetically, and
 * stores it in Content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Project catalog presenter
/// </summary>
public class ProjectGenericSimpleListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.Project.Project>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.Project.Project> response)
    {
        // Sorting runs after upper-casing, so the order ignores the original casing. ProjectName
        // is dereferenced without a null check.
        Content = response.Select(p => new GenericCatalog
        {
            Id = p.Id,
            Description = p.ProjectName.ToUpper()

        }).OrderBy(p => p.Description).ToList();
    }
    /// <summary>
    /// Result
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
