using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoice
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceSetPendingController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceSetPendingController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad SupplierInvoiceSetPending que setea en pendiente correspondiendo a enviada
    /// </summary>
    /// <returns></returns>
    [HttpPatch("{supplierInvoiceId:int}")]
    public async Task<string> Update(int supplierInvoiceId, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceSetPendingInputPort(supplierInvoiceId, loggedUserId);

        await _mediator.Send(inputPort);

        return "El registro ha sido enviado para aprobación";
    }
}
