using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierUseCases.Requests;
using UseCasesDTOs.Supplier;

namespace Controllers.SupplierControllers;
 
/// <summary>
/// Controlador para la funcionalidad: SupplierUpdate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Update
    /// </summary>
    /// <returns></returns>
    [HttpPut]
    public async Task<string> Update([FromBody] SupplierUpdateData supplier, int loggedUserId)
    {
        var inputPort = new SupplierUpdateInputPort(supplier, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
