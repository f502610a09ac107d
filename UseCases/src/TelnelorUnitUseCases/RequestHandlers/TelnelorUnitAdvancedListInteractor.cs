/*
 * Lists catalog units by asking the read repository for every TelnelorUnit whose status is not
 * Deleted, then sends the result to the request's output port; any failure is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using UseCases.TelnelorUnitUseCases.Requests;

namespace UseCases.TelnelorUnitUseCases.RequestHandlers;

public class TelnelorUnitAdvancedListInteractor : AsyncRequestHandler<TelnelorUnitAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public TelnelorUnitAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(TelnelorUnitAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only Deleted units are left out, and no paging or sorting is applied here.
            var results = await _repository.Search<TelnelorUnit>(
                t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            
            // The handler returns nothing itself, so callers get results only through this output
            // port, which must be set on the request.
            request.OutputPort.Handle(results);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar el catálogo de esquemas", ex.Message);
        }
    }
}
