/*
 * Serves POST api/ProjectSupplierCreate by wrapping the JSON body and the acting user's id in one
 * MediatR request, then returning a fixed created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierUseCases.Requests;
using UseCasesDTOs.ProjectSupplier;

namespace Controllers.ProjectSupplierControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierCreateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(
        [FromBody] ProjectSupplierCreateData projectSupplier,
        int loggedUserId)
    {
        // The input port takes the user id first and the data second, the reverse of the action's
        // parameter order.
        var inputPort = new ProjectSupplierCreateInputPort(loggedUserId,
            projectSupplier);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.CreatedMessage;
    }
}
