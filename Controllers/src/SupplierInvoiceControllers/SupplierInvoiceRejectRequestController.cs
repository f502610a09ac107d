using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceRequest
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceRejectRequestController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceRejectRequestController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad SupplierInvoiceRejectRequest que rechaza la solicitud
    /// </summary>
    /// <returns></returns>
    [HttpPatch("{supplierInvoiceId:int}")]
    public async Task<string> Update(int supplierInvoiceId, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceRejectRequestInputPort(supplierInvoiceId, loggedUserId);

        await _mediator.Send(inputPort);

        return "Se ha rechazado la solicitd correctamente";
    }
}
