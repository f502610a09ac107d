/*
 * Maps one computer supplier to its detail object: Id, uppercased description with null preserved,
 * and the readable description of its status enum, for showing or editing a single record.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ComputerSupplier;

namespace Presenters.ComputerSupplierPresenters;

public class ComputerSupplierSelectPresenter: IPresenter<ComputerSupplier, ComputerSupplierSelectData>{
    public ComputerSupplierSelectData Content { get; private set; }

    public void Handle(ComputerSupplier response){
        Content = new ComputerSupplierSelectData{
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            Status = response.Status.GetDescription()
        };
    }
}
