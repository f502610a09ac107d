using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierUseCases.Requests;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierDelete
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Delete
    /// </summary>
    /// <returns></returns>
    [HttpDelete("{supplierId:int}")]
    public async Task<string> Delete(int supplierId, int loggedUserId)
    {
        var inputPort = new SupplierDeleteInputPort(supplierId, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.DeletedMessage;
    }
}
