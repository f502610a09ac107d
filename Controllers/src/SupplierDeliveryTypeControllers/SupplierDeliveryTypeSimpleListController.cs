using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierDeliveryType;
using UseCases.SupplierDeliveryTypeUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.SupplierDeliveryTypeControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierDeliveryTypeSimpleList
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierDeliveryTypeSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierDeliveryTypeSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getCatalog
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<List<GenericCatalog>?> Get()
    {
        var presenter = new SupplierDeliveryTypeSimpleListPresenter();

        var inputPort = new SupplierDeliveryTypeSimpleListInputPort(presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
