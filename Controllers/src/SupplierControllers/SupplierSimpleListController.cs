using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierPresenters;
using UseCases.SupplierUseCases.Requests;
using UseCasesDTOs.Supplier;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierSimpleList
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getAll
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<List<SupplierSimpleListItem>?> Get()
    {
        var presenter = new SupplierSimpleListPresenter();

        var inputPort = new SupplierSimpleListInputPort(presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
