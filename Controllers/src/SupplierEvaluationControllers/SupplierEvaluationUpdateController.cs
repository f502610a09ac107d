using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierEvaluationUseCases.Requests;
using UseCasesDTOs.SupplierEvaluation;

namespace Controllers.SupplierEvaluationControllers;
 
/// <summary>
/// Controlador para la funcionalidad: SupplierEvaluationUpdate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierEvaluationUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierEvaluationUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Update
    /// </summary>
    /// <returns></returns>
    [HttpPut]
    public async Task<string> Update([FromBody] SupplierEvaluationUpdateData supplierEvaluation, int loggedUserId)
    {
        var inputPort = new SupplierEvaluationUpdateInputPort(supplierEvaluation, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
