/*
 * Reports a newly registered supplier as a dictionary with its Id and a fixed Spanish "supplier
 * registered successfully" message.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using UseCases._Common.Ports;

namespace Presenters.SupplierPresenters;

public class SupplierCreatedPresenter : IPresenter<Supplier, IDictionary<string, object>>, IOutputPort<Supplier>
{
    public void Handle(Supplier response)
    {
        Content = new Dictionary<string, object> { { "Id", response.Id }, { "Message", $"Se ha registrado el proveedor correctamente" } };
    }

    /// <summary>
    /// Null until Handle runs.
    /// </summary>
    public IDictionary<string, object> Content { get; private set; } = null!;
}
