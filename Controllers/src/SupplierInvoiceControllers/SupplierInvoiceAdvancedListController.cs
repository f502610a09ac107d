using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierInvoicePresenters;
using UseCases.SupplierInvoiceUseCases.Requests;
using UseCasesDTOs.SupplierInvoice;

namespace Controllers.SupplierInvoiceControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceAdvancedList
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad GetAll
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<List<SupplierInvoiceListItem>?> Get(int loggedUserId)
    {
        var presenter = new SupplierInvoiceAdvancedListPresenter();

        var inputPort = new SupplierInvoiceAdvancedListInputPort(loggedUserId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
