/*
 * Lists the business items of one client for GET api/ClientBusSimpleListByClient/{clientId}. It
 * sends the client id with a new presenter through MediatR and returns the list the presenter
 * holds after the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientBusinessPresenters;
using UseCases.ClientBusinessUseCases.Requests;
using UseCasesDTOs.ClientBusiness;

namespace Controllers.ClientBusinessControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientBusSimpleListByClientController : ControllerBase
{
    private readonly IMediator _mediator;
  
    public ClientBusSimpleListByClientController(IMediator mediator)
    {
        _mediator = mediator;
    }
  
    [HttpGet("{clientId:int}")]
    public async Task<List<ClientBusinessSimpleListItem>> Get(int clientId)
    {
        var presenter = new ClientBusSimpleListPresenter();
        await _mediator.Send(new ClientBusSimpleListByClientInputPort(clientId, presenter));
        return presenter.Content;
    }
}
