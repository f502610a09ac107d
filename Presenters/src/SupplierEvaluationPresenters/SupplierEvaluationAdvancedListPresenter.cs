/*
 * Produces the advanced supplier-evaluation list, newest evaluation first, copying id, closing
 * date and score and upper-casing the text fields.
 */
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Supplier;
using UseCasesDTOs.SupplierEvaluation;

namespace Presenters.SupplierEvaluationPresenters;

public class SupplierEvaluationAdvancedListPresenter : IPresenter<IEnumerable<SupplierEvaluation>, List<SupplierEvaluationAdvancedListItem>>
{
    public void Handle(IEnumerable<SupplierEvaluation> response)
    {
        Content = response
            .OrderByDescending(s => s.EvaluationDate)
            .Select(s => new SupplierEvaluationAdvancedListItem
            {
                Id = s.Id,
                ProjectName = s.ProjectName.ToUpper(),
                ProjectClosedDate = s.ProjectClosedDate,
                ProjectLocation = s.Location?.ToUpper(),
                Score = s.Score,
                Result = s.Result.ToUpper()
            })
            .ToList();
    }
    public List<SupplierEvaluationAdvancedListItem> Content { get; private set; }
}
