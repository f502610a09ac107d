using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceDetailUseCases.Requests;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace Controllers.SupplierInvoiceDetailControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceDetailUpdate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDetailUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceDetailUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Update
    /// </summary>
    /// <returns></returns>
    [HttpPut]
    public async Task<string> Get([FromBody] SupplierInvoiceDetailUpdateData updateData, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceDetailUpdateInputPort(updateData, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.UpdatedMessage;
    }
}
