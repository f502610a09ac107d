using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace Controllers.SupplierEvaluationControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierEvaluationDelete
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierEvaluationDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierEvaluationDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Delete
    /// </summary>
    /// <returns></returns>
    [HttpDelete("{supplierEvaluationId:int}")]
    public async Task<string> Delete(int supplierEvaluationId, int loggedUserId)
    {
        var inputPort = new SupplierEvaluationDeleteInputPort(supplierEvaluationId, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.DeletedMessage;
    }
}
