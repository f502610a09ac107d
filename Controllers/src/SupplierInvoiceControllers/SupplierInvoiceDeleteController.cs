using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceDelete
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Delete
    /// </summary>
    /// <returns></returns>
    [HttpDelete("{id:int}")]
    public async Task<string> Delete(int id, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceDeleteInputPort(id, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.DeletedMessage;
    }
}
