using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierUseCases.Requests;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierSetActive
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierSetActiveController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierSetActiveController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para setear como activo
    /// </summary>
    /// <param name="supplierId"></param>
    /// <param name="loggedUserId"></param>
    /// <returns></returns>
    [HttpPatch("{supplierId:int}")]
    public async Task<string> Set(int supplierId, int loggedUserId)
    {
        var inputPort = new SupplierSetActiveInputPort(supplierId, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
