/*
 * Maps suppliers into report rows, uppercasing text, turning enums into their descriptions and
 * summarizing each supplier's evaluations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Supplier;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class SupplierListReportPresenter : IPresenter<IEnumerable<Supplier>, List<SupplierReportDto>>
{
    public void Handle(IEnumerable<Supplier> response)
    {
        // The latest evaluation is the one with the greatest ProjectClosedDate. Its date, score
        // and result fill the Last fields, which become null, 0 and null when there are no
        // evaluations. The three-year average counts only evaluations closed after today minus
        // three years. When none qualify, DefaultIfEmpty supplies a freshly constructed
        // SupplierEvaluation, so Average gets one element instead of throwing on an empty
        // sequence. RegisteredInAccounting becomes "Si" or "No".
        Content = response.Select(p => new SupplierReportDto
        {
            InternalId = p.InternalId?.ToUpper(),
            Name = p.Name?.ToUpper(),
            BusinessName = p.BusinessName?.ToUpper(),
            Category = p.SupplierCategory?.Description.ToUpper(),
            BusinessType = p.BusinessType?.ToUpper(),
            RegisteredInAccounting = p.RegisteredInAccounting ? "Si" : "No",
            Documents = p.Documents.GetDescription(),
            Status = p.Status.GetDescription(),
            AccountingId = p.AccountingId?.ToUpper(),
            State = p.Address.State?.ToUpper(),
            Country = p.Address.Country?.Description?.ToUpper(),
            States = p.States?.ToUpper(),
            Repse = p.Repse.GetDescription(),
            LastEvaluation = p.Evaluations.Any() ? p.Evaluations.Max(x => x.ProjectClosedDate) : null,
            LastEvaluationScore = p.Evaluations.Any() ? p.Evaluations.MaxBy(x => x.ProjectClosedDate).Score : (byte)0,
            LastEvaluationResult = p.Evaluations.Any() ? p.Evaluations.MaxBy(x => x.ProjectClosedDate).Result : null,
            Last3YearsEvaluationAvg = p.Evaluations.Where(x => x.ProjectClosedDate > DateTime.Today.AddYears(-3))
                .DefaultIfEmpty(new SupplierEvaluation()).Average(x => x.Score),
            Contact = p.Contact?.FullContact?.ToUpper(),
            LegalRepresentative = p.LegalRepresentative?.FullContact?.ToUpper()
        }).ToList();
    }

    public List<SupplierReportDto> Content { get; private set; }
}
