using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceDetailUseCases.Requests;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace Controllers.SupplierInvoiceDetailControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceDetailCreate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDetailCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceDetailCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Controlador para la funcionalidad Create
    /// </summary>
    /// <param name="createData"> Datos necesarios para el registro de un SupplierInvoiceDetail</param>
    /// <returns> Objeto con la información de la lógica de negocio</returns>
    [HttpPost]
    public async Task<string> Get([FromBody] SupplierInvoiceDetailCreateData createData, int loggedUserId)
    {
        var inputPort = new SupplierInvoiceDetailCreateInputPort(createData, loggedUserId);

        await _mediator.Send(inputPort);

        return GenericMessagePresenter.CreatedMessage;
    }
}
