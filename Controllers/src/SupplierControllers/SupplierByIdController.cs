using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierPresenters;
using UseCases.SupplierUseCases.Requests;
using UseCasesDTOs.Supplier;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierById
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getById
    /// </summary>
    /// <returns></returns>
    [HttpGet("{supplierId:int}")]
    public async Task<SupplierSelectData?> Get(int supplierId)
    {
        var presenter = new SupplierSelectedPresenter();

        var inputPort = new SupplierByIdInputPort(supplierId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
