using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierInvoiceDetailPresenters;
using UseCases.SupplierInvoiceDetailUseCases.Requests;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace Controllers.SupplierInvoiceDetailControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierInvoiceDetailById
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDetailByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Constructor de la clase, se recibe como parámetro el mediador y se guarda en una variable privada
    /// </summary>
    /// <param name="mediator"></param>
    public SupplierInvoiceDetailByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }


    /// <summary>
    /// Controlador para la funcionalidad getById
    /// </summary>
    /// <returns></returns>
    [HttpGet("{supplierInvoiceDetailId:int}")]
    public async Task<SupplierInvoiceDetailSelectData?> Get(int supplierInvoiceDetailId)
    {
        var presenter = new SupplierInvoiceDetailSelectPresenter();

        var inputPort = new SupplierInvoiceDetailByIdInputPort(supplierInvoiceDetailId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
