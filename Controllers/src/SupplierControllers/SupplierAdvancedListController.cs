using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierPresenters;
using UseCases.SupplierUseCases.Requests;
using UseCasesDTOs.Supplier;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierAdvancedList
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad GetAll
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<IEnumerable<SupplierAdvancedListItem>?> Get()
    {
        var presenter = new SupplierAdvancedListPresenter();

        var inputPort = new SupplierAdvancedListInputPort(presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
