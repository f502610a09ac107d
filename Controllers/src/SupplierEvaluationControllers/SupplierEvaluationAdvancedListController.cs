using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierEvaluationPresenters;
using UseCases.SupplierEvaluationUseCases.Requests;
using UseCasesDTOs.SupplierEvaluation;

namespace Controllers.SupplierEvaluationControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierEvaluationAdvancedList
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierEvaluationAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierEvaluationAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad GetAll
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<List<SupplierEvaluationAdvancedListItem>?> Get(int supplierId)
    {
        var presenter = new SupplierEvaluationAdvancedListPresenter();

        var inputPort = new SupplierEvaluationAdvancedListInputPort(supplierId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
