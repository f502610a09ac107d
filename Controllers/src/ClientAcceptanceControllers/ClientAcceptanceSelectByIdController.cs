/*
 * Returns one client acceptance record for GET api/ClientAcceptanceSelectById/{id}. The id and a
 * new presenter go to the input port through MediatR, and the presenter's content is returned
 * after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientAcceptancePresenters;
using UseCases.ClientAcceptanceUseCases.Requests;
using UseCasesDTOs.ClientAcceptance;

namespace Controllers.ClientAcceptanceControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientAcceptanceSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ClientAcceptanceSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }
    
    [HttpGet("{id:int}")]
    public async Task<ClientAcceptanceSelectData> Get(int id)
    {
        var presenter = new ClientAcceptanceSelectPresenter();
        await _mediator.Send(new ClientAcceptanceSelectByIdInputPort(id, presenter));
        // This is read only after the await, when the request has completed.
        return presenter.Content;
    }
}
