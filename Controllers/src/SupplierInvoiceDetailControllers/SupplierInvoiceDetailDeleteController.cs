using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace Controllers.SupplierInvoiceDetailControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceDetailDelete
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDetailDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceDetailDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Delete
    /// </summary>
    /// <returns></returns>
    [HttpDelete("{supplierInvoiceDetailId:int}")]
    public async Task<string> Get(int supplierInvoiceDetailId, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceDetailDeleteInputPort(supplierInvoiceDetailId, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.DeletedMessage;
    }
}
