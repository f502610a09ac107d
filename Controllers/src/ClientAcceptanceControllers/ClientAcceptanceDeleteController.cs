/*
 * Handles DELETE on api/ClientAcceptanceDelete/{id}, sending the id and the acting user id through
 * MediatR and returning the shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace Controllers.ClientAcceptanceControllers;
[Route("api/[controller]")]
[ApiController]
public class ClientAcceptanceDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public ClientAcceptanceDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }
    
    /// <summary>
    /// Because of the int constraint, a non-numeric segment matches no route. loggedUserId binds
    /// from the query string.
    /// </summary>
    [HttpDelete("{clientAcceptanceId:int}")]
    public async Task<string> Delete(int clientAcceptanceId, int loggedUserId)
    {
        await _mediator.Send(new ClientAcceptanceDeleteInputPort(clientAcceptanceId, loggedUserId));
        return GenericMessagePresenter.DeletedMessage;
    }
}
