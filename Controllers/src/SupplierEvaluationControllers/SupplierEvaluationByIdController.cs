using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierEvaluationPresenters;
using UseCases.SupplierEvaluationUseCases.Requests;
using UseCasesDTOs.SupplierEvaluation;

namespace Controllers.SupplierEvaluationControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierEvaluationById
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierEvaluationByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierEvaluationByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getById
    /// </summary>
    /// <returns></returns>
    [HttpGet("{supplierEvaluationId:int}")]
    public async Task<SupplierEvaluationSelectData?> Get(int supplierEvaluationId)
    {
        var presenter = new SupplierEvaluationSelectPresenter();

        var inputPort = new SupplierEvaluationByIdInputPort(supplierEvaluationId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
