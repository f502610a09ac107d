/*
 * Turns the projects an employee is staffed on into list rows, ordered by descending project Id,
 * with names and descriptions upper-cased. The staffing columns come from the employee's staff
 * entry with the latest ToDate. Handle must run before Content is read.
 */
using BELROREN.Domain._Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Project list for employee presenter
/// </summary>
public class ProjectForEmployeeAdvancedListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.Project.Project>, List<ProjectByEmployeeAdvancedListItem>>
{
    /// <summary>
    /// Result
    /// </summary>
    public List<ProjectByEmployeeAdvancedListItem> Content { get; private set; }
    /// <summary>
    /// Presenter
    /// </summary>
    /// <param name="response"></param>
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.Project.Project> response)
    {
        // All six staffing fields call MaxBy(ToDate) on their own, so each reads the same latest
        // entry. On equal ToDate values, MaxBy keeps the first entry in StaffList order.
        // TelnelorBusinessUnit, Client and Region are dereferenced without null checks, so they
        // must be loaded before this runs.
        Content = response.OrderByDescending(p => p.Id).Select(p => new ProjectByEmployeeAdvancedListItem
        {
            Id = p.Id,
            ProjectName = p.ProjectName?.ToUpper(),
            BusinessUnit = p.TelnelorBusinessUnit.Description?.ToUpper(),
            Client = p.Client.Name?.ToUpper(),
            Region = p.Region.Description?.ToUpper(),
            Status = p.EntityStatus.GetDescription(),
            StatusId = (byte) p.EntityStatus,
            Position = p.StaffList.MaxBy(x => x.ToDate).Position.GetDescription().ToUpper(),
            FromDate = p.StaffList.MaxBy(x => x.ToDate).FromDate,
            ToDate = p.StaffList.MaxBy(x => x.ToDate).ToDate,
            ProjectWorkModality =  p.StaffList.MaxBy(x=> x.ToDate).ProjectWorkModality.GetDescription().ToUpper(),
            WorkingPct = p.StaffList.MaxBy(x=> x.ToDate).WorkingPct,
            ClientCostPct = p.StaffList.MaxBy(x=> x.ToDate).ClientCostPct,
        }).ToList();

    }
}
