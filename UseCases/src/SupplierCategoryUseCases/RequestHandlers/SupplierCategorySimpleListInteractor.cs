/*
 * Loads the active supplier category entries through the read repository and passes them to the
 * request's output port, which receives the result instead of a return value. Any failure is
 * rethrown as a GeneralException.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.SupplierCategoryUseCases.Requests;

namespace UseCases.SupplierCategoryUseCases.RequestHandlers;
public class SupplierCategorySimpleListInteractor : AsyncRequestHandler<SupplierCategorySimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public SupplierCategorySimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(SupplierCategorySimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Status filter keeps only Active categories, and the search result goes to the
            // output port unchanged.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory>(x => x.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Catches errors from both the search and the output port, keeping only the original
            // message text.
            throw new GeneralException("Error al listar las categorías del proveedor", ex.Message);
        }
    }
}
