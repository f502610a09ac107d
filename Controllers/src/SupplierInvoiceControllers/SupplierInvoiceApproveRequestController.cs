using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceRequest
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceApproveRequestController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceApproveRequestController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad SupplierInvoiceSetRequestApproved que setea en estado aprobada
    /// </summary>
    /// <returns></returns>
    [HttpPatch("{supplierInvoiceId:int}")]
    public async Task<string> Update(int supplierInvoiceId, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceSetRequestApprovedInputPort(supplierInvoiceId, loggedUserId);

        await _mediator.Send(inputPort);

        return "Se ha aprobado a solicitud correctamente";
    }
}
