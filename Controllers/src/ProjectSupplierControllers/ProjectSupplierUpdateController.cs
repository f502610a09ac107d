/*
 * Serves PUT api/ProjectSupplierUpdate by passing the JSON body and the acting user's id to
 * MediatR, then answering with a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierUseCases.Requests;
using UseCasesDTOs.ProjectSupplier;

namespace Controllers.ProjectSupplierControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierUpdateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// The route holds no id, and the input port receives only the body and loggedUserId.
    /// </summary>
    [HttpPut]
    public async Task<string> Update(
        [FromBody] ProjectSupplierUpdateData projectSupplier,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierUpdateInputPort(projectSupplier,
            loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
