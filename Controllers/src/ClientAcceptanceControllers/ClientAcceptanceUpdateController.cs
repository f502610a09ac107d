/*
 * Handles PUT on api/ClientAcceptanceUpdate. The update data from the body and the acting user id
 * from the query string are sent through MediatR, and the shared updated message is returned if
 * the send does not throw.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientAcceptanceUseCases.Requests;
using UseCasesDTOs.ClientAcceptance;

namespace Controllers.ClientAcceptanceControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientAcceptanceUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ClientAcceptanceUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Update([FromBody]ClientAcceptanceUpdateData clientAcceptance, int loggedUserId)
    {
        await _mediator.Send(new ClientAcceptanceUpdateInputPort(clientAcceptance, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
        
    }
}
