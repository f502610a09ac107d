/*
 * Builds one operational report row per project, in input order. Text is upper-cased, dates are
 * formatted as yyyy-MM-dd, and operational figures fall back to zero when ProjectOperationalData
 * is missing. The derived columns start as placeholders in the initializer. They are then computed
 * from the row's own copied values, so the order of those steps matters.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Project operational list presenter
/// </summary>
public class ProjectOpReportPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.Project.Project>, List<ProjectOpReportDto>>
{
    /// <summary>
    /// Presenter
    /// </summary>
    /// <param name="response"></param>
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.Project.Project> response)
    {
        // Each call starts a new list, so rows from an earlier call are dropped.
        Content = new();
        foreach(var p in response)
        {
            // Restrictions and EHS hold JSON integer arrays, for example "[1,3]" becomes [1,3],
            // and a blank value gives an empty list. The PM leader name falls back to the
            // sub-director's name. ServiceExpenses sums ClientCostMxn only over expenses whose
            // global expense is not OnlyForPSPM.
            var e = new ProjectOpReportDto()
            {
                ProjectName = p.ProjectName.ToUpper(),
                Region = p.Region.Description.ToUpper(),
                ProjectType = p.ProjectType.Description.ToUpper(),
                Location = $"{p.Location?.Country?.Description?.ToUpper()}, {p.Location?.State?.ToUpper()}",
                ProcurementType = p.ProjectProcurementType.GetDescription(),
                PmLeader = p.PmLeader?.Employee?.FullName.ToUpper() ?? p.SubDirector?.Employee?.FullName.ToUpper(),
                AreaM2 = (decimal)p.SquareMeters,
                ProjectStart = $"{p.StartDate:yyyy-MM-dd}",
                ProjectEnd = $"{p.EstimatedEndDate:yyyy-MM-dd}",
                Phase = p.ProjectOperationalData?.Phase?.ToUpper(),
                CurrentCondition = p.ProjectOperationalData?.CurrentCondition?.ToUpper(),
                ProgrammedPct = p.ProjectOperationalData?.ProgrammedPct ?? 0,
                ReProgrammedPct = p.ProjectOperationalData?.ReProgrammedPct ?? 0,
                RealPct = p.ProjectOperationalData?.RealPct ?? 0,
                FinishedPct = p.ProjectOperationalData?.FinishedPct ?? 0,
                BaseBudget = p.ProjectOperationalData?.BaseBudget ?? 0,
                PendingForContract = p.ProjectOperationalData?.PendingForContract ?? 0,
                ExecutedBudget = p.ProjectOperationalData?.ExecutedBudget ?? 0,
                DesignerProvider = p.ProjectOperationalData?.DesignerProvider?.ToUpper(),
                ConstructorProvider = p.ProjectOperationalData?.ConstructorProvider?.ToUpper(),
                OtherProvider = p.ProjectOperationalData?.OtherProvider?.ToUpper(),
                RestrictionList = string.IsNullOrWhiteSpace(p.ProjectOperationalData?.Restrictions) ? new List<int>() : JsonSerializer.Deserialize<List<int>>(p.ProjectOperationalData?.Restrictions),
                EhsList = string.IsNullOrWhiteSpace(p.ProjectOperationalData?.EHS) ? new List<int>() : JsonSerializer.Deserialize<List<int>>(p.ProjectOperationalData?.EHS),
                DifferencePct = 0,
                CurrentStatus = null,
                ByContractBudget = p.ProjectOperationalData?.AmountByContract ?? 0,
                Billed = p.ProjectOperationalData?.AmountBilled ?? 0,
                Payed = p.ProjectOperationalData?.AmountPayed ?? 0,
                Deflection = 0,
                BusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                Scope = p.ProjectOperationalData?.ProjectScope?.ToUpper(),
                BudgetStatus = null,
                DifferenceExecutedPayed = 0,
                BilledVsPayedPct = 0,
                Updated = p.ProjectOperationalData?.Updated?.ToString("yyyy-MM-dd") ?? string.Empty,
                AuditQA = p.ProjectOperationalData?.AuditQA,
                ResultQA = p.ProjectOperationalData?.ResultQA ?? 0,
                Currency = p.CurrencyType?.ShortDescription.ToUpper() ?? String.Empty,
                ClientPaymentTerms = p.ClientPaymentTerms,
                ServiceExpenses = p.Expenses.Where(e => !e.Expense.GlobalExpense.OnlyForPSPM).Sum(e => e.ClientCostMxn),
            };
            // Real progress minus planned progress. For example, real 40 and programmed 50 gives
            // -10.
            e.DifferencePct = e.RealPct - e.ProgrammedPct;
            // A negative difference means "Delay". Otherwise zero real progress gives an empty
            // status, and anything else is "In Progress".
            e.CurrentStatus = e.DifferencePct < 0 ? "Delay" : e.RealPct == 0 ? "" : "In Progress";
            // The guard skips the division when contracted plus pending is zero, and Deflection
            // stays 0. For example, contract 80, pending 20 and base 90 gives (100 - 90) / 100 =
            // 0.1.
            if (e.ByContractBudget + e.PendingForContract != 0)
                e.Deflection = (e.ByContractBudget + e.PendingForContract - e.BaseBudget) / (e.ByContractBudget + e.PendingForContract);
            
            // Names whichever of executed and paid is larger, and "-" when they are equal.
            e.BudgetStatus = e.ExecutedBudget > e.Payed ? "EJECUTADO" : e.ExecutedBudget < e.Payed ? "PAGADO" : "-";
            // Divides the smaller amount by the larger one. Executed 100 and paid 80 gives 1 - 0.8
            // = 0.2, and executed 50 and paid 100 gives 0.5. When both are zero the result is 1.
            e.DifferenceExecutedPayed = e.ExecutedBudget == 0 && e.Payed == 0 ? 1 : e.ExecutedBudget > e.Payed ?  1 - e.Payed/e.ExecutedBudget : 1 - e.ExecutedBudget/ e.Payed;
            // Share of the billed amount that has been paid, forced to 0 if either is zero. Billed
            // 200 and paid 150 gives 0.75.
            e.BilledVsPayedPct = e.Payed == 0 || e.Billed == 0 ? 0 : e.Payed / e.Billed;
            Content.Add(e);
        }
    }
    /// <summary>
    /// Result
    /// </summary>
    public List<ProjectOpReportDto> Content { get; private set; }
}
