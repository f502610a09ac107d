/*
 * Shapes one supplier evaluation for display or editing, copying each criterion score, the result
 * and the total score unchanged while upper-casing project name and location.
 */
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierEvaluation;
using BELROREN.Domain.POCOEntities.Supplier;
using System.Globalization;

namespace Presenters.SupplierEvaluationPresenters;

public class SupplierEvaluationSelectPresenter : IPresenter<SupplierEvaluation, SupplierEvaluationSelectData>
{
    public void Handle(SupplierEvaluation response)
    {
        Content = new SupplierEvaluationSelectData
        {
            Id = response.Id,
            ProjectName = response.ProjectName.ToUpper(),
            ProjectClosedDate = response.ProjectClosedDate,
            Location = response.Location?.ToUpper(),
            EvaluationDate = response.EvaluationDate.ToString("dd MMM yyyy", new CultureInfo("es-US")),

            Availability = response.Availability,
            Price = response.Price,
            Quality = response.Quality,
            DeliverTime = response.DeliverTime,
            Flexibility = response.Flexibility,
            PolicyCompliance = response.PolicyCompliance,
            FinancialEvaluation = response.FinancialEvaluation,

            Result = response.Result,
            Score = response.Score
        };
    }

    public SupplierEvaluationSelectData Content { get; private set; }
}
