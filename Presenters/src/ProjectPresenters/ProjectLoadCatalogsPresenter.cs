/*
 * Upper-cases the text of every list in a ProjectCatalogs in place and hands back that same
 * instance as Content. The caller's object is therefore changed as well. Employee lists change
 * FullName, and the other catalogs change Description.
 */
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Project form catalogs
/// </summary>
public class ProjectLoadCatalogsPresenter : IPresenter<ProjectCatalogs, ProjectCatalogs>
{
    /// <summary>
    /// Presenter's handle
    /// </summary>
    /// <param name="response"></param>
    public void Handle(ProjectCatalogs response)
    {
        response.ClientAcceptances.ForEach(t => t.Description = t.Description.ToUpper());
        // The country label is built from Abbrev before Abbrev is upper-cased. For example,
        // "Mexico"/"mx" becomes "MEXICO (mx)" and Abbrev becomes "MX". A null description gives "
        // (mx)".
        response.Countries.ForEach(t => { t.Description = t.Description?.ToUpper() + " (" + t.Abbrev + ")"; t.Abbrev = t.Abbrev.ToUpper(); });
        response.EmployeeDirectors.ForEach(t => t.FullName = t.FullName.ToUpper());
        response.EmployeePMLeaders.ForEach(t => t.FullName = t.FullName.ToUpper());
        response.EmployeePMSupport.ForEach(t => t.FullName = t.FullName.ToUpper());
        response.EmployeeSubDirectors.ForEach(t => t.FullName = t.FullName.ToUpper());
        // Strings are immutable, so each list slot is replaced by index. Null entries stay null.
        for (int i = 0; i < response.LocationState.Count; i++)
            response.LocationState[i] = response.LocationState[i]?.ToUpper();
        response.ProjectAssignments.ForEach(t => t.Description = t.Description.ToUpper());
        response.ProjectProcurements.ForEach(t => t.Description = t.Description.ToUpper());
        response.ProjectTypes.ForEach(t => t.Description = t.Description.ToUpper());
        response.Regions.ForEach(t => t.Description = t.Description.ToUpper());
        Content = response;
    }
    /// <summary>
    /// Result
    /// </summary>
    public ProjectCatalogs Content { get; private set; }
}
