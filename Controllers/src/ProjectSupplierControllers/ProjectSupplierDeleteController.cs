/*
 * Serves DELETE api/ProjectSupplierDelete/{projectSupplierId} by sending the id from the route and
 * loggedUserId from the query string to MediatR, then returning a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierUseCases.Requests;

namespace Controllers.ProjectSupplierControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierDeleteController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpDelete("{projectSupplierId:int}")]
    public async Task<string> Delete(int projectSupplierId,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierDeleteInputPort(projectSupplierId,
            loggedUserId);
        // Because Send is awaited, the message is returned only once the handler has finished, and
        // any exception it throws reaches the caller instead.
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
