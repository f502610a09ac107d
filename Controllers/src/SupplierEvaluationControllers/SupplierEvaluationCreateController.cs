using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierEvaluationPresenters;
using UseCases.SupplierEvaluationUseCases.Requests;
using UseCasesDTOs.SupplierEvaluation;

namespace Controllers.SupplierEvaluationControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierEvaluationCreate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierEvaluationCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Controlador para la funcionalidad Create
    /// </summary>
    /// <param name="supplierEvaluation"> Datos necesarios para el registro de un SupplierEvaluation</param>
    /// <returns> Objeto con la información de la lógica de negocio</returns>
    [HttpPost]
    public async Task<IDictionary<string,object?>> Create([FromBody] SupplierEvaluationCreateData supplierEvaluation, int loggedUserId)
    {
        var presenter = new SupplierEvaluationCreatePresenter();

        var inputPort = new SupplierEvaluationCreateInputPort(supplierEvaluation, loggedUserId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
