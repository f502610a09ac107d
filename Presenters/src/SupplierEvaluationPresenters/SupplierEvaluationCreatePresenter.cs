/*
 * Answers a successful evaluation registration with a dictionary holding the new id and a Spanish
 * confirmation message that names the supplier, so the supplier must be loaded on the entity.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.SupplierEvaluationPresenters;

public class SupplierEvaluationCreatePresenter : IPresenter<SupplierEvaluation, IDictionary<string, object>>
{
    public void Handle(SupplierEvaluation response)
    {
        Content = new Dictionary<string, object>
        {
            { "Id", response.Id },
            { "Message", $"La evaluación del proveedor {response.Supplier.Name} ha sido registrada correctamente" }
        };
    }

    public IDictionary<string, object> Content { get; private set; }
}
