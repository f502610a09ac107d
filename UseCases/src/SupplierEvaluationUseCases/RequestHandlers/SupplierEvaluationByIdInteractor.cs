/*
 * Loads one supplier evaluation by its Id and passes it to the request's output port, failing with
 * GeneralException when no record matches.
 */
using MediatR;
using UseCases.SupplierEvaluationUseCases.Requests;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Exceptions;

namespace UseCases.SupplierEvaluationUseCases.RequestHandlers;

public class SupplierEvaluationByIdInteractor : AsyncRequestHandler<SupplierEvaluationByIdInputPort>
{
    public SupplierEvaluationByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    private readonly ITelnelorReadRepository _repository;

    protected override async Task Handle(SupplierEvaluationByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.SingleOrDefault<SupplierEvaluation>(e => e.Id == request.SupplierEvaluationId);
            if (result == null)
            {
                // This throw sits inside the try, so the catch below rewraps it: callers see
                // "Error al consultar la evaluación del proveedor" with "El registro no existe" as
                // the passed message.
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(result);
        }
        catch (Exception exception)
        {
            throw new GeneralException("Error al consultar la evaluación del proveedor", exception.Message);
        }
    }
}
