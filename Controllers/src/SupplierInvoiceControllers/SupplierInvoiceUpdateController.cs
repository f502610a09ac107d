using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceUseCases.Requests;
using UseCasesDTOs.SupplierInvoice;

namespace Controllers.SupplierInvoiceControllers;
 
/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceUpdate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Update
    /// </summary>
    /// <returns></returns>
    [HttpPut]
    public async Task<string> Update([FromBody] SupplierInvoiceUpdateData supplierInvoice, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceUpdateInputPort(supplierInvoice, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
