using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierInvoicePresenters;
using UseCases.SupplierInvoiceUseCases.Requests;
using UseCasesDTOs.SupplierInvoice;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceById
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getById
    /// </summary>
    /// <returns></returns>
    [HttpGet("{id:int}")]
    public async Task<SupplierInvoiceSelectData?> Get(int id, int loggedUserId)
    {
        var presenter = new SupplierInvoiceSelectPresenter();

        var inputPort = new SupplierInvoiceByIdInputPort(id, loggedUserId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
