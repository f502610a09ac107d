using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierPresenters;
using UseCases.SupplierUseCases.Requests;
using UseCasesDTOs.Supplier;

namespace Controllers.SupplierControllers;

/// <summary>
/// Controlador para la funcionalidad: SupplierCreate
/// </summary>

[Route("api/[controller]")]
[ApiController]
public class SupplierCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Controlador para la funcionalidad Create
    /// </summary>
    /// <param name="supplier"> Datos necesarios para el registro de un Supplier</param>
    /// <returns> Objeto con la información de la lógica de negocio</returns>
    [HttpPost]
    public async Task<IDictionary<string,object?>> Create([FromBody] SupplierCreateData supplier, int loggedUserId)
    {
        var presenter = new SupplierCreatedPresenter();

        var inputPort = new SupplierCreateInputPort(supplier, loggedUserId, presenter);

        await _mediator.Send(inputPort);

        return presenter.Content;
    }
}
