using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierInvoicePresenters;
using UseCases.SupplierInvoiceUseCases.Requests;
using UseCasesDTOs.SupplierInvoice;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceCreate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Controlador para la funcionalidad Create
    /// </summary>
    /// <param name="supplierInvoice"> Datos necesarios para el registro de un SupplierInvoice</param>
    /// <returns> Objeto con la información de la lógica de negocio</returns>
    [HttpPost]
    public async Task<IDictionary<string,object?>> Create([FromBody] SupplierInvoiceCreateData supplierInvoice, int loggedUserId)
    {
        var presenter = new SupplierInvoiceCreatedPresenter();

        var inputPort = new SupplierInvoiceCreateInputPort(supplierInvoice, loggedUserId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
