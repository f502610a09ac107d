/*
 * Lists every supplier evaluation whose SupplierId matches the request and hands the whole result
 * to the request's output port; Handle itself returns nothing.
 */
using MediatR;
using UseCases.SupplierEvaluationUseCases.Requests;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Exceptions;

namespace UseCases.SupplierEvaluationUseCases.RequestHandlers;

public class SupplierEvaluationAdvancedListInteractor : AsyncRequestHandler<SupplierEvaluationAdvancedListInputPort>
{
    public SupplierEvaluationAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    private readonly ITelnelorReadRepository _repository;

    protected override async Task Handle(SupplierEvaluationAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Any failure here, including one raised by the output port, is rethrown as
            // GeneralException carrying only the original message text.
            var result = await _repository.Search<SupplierEvaluation>(s => s.SupplierId == request.SupplierId);
            request.OutputPort.Handle(result);
        }
        catch (Exception exception)
        {
            throw new GeneralException("Error al listar las evaluaciones del proveedor", exception.Message);
        }
    }
}
