using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierUseCases.Requests;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierRequestDocumentsUpdate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierRequestDocumentsUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierRequestDocumentsUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para setear como Requerimientos de documentación enviados
    /// </summary>
    /// <param name="loggedUserId"></param>
    /// <returns></returns>
    [HttpPatch]
    public async Task<string> Set(int loggedUserId)
    {
        var inputPort = new SupplierRequestDocumentsUpdateInputPort(loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
