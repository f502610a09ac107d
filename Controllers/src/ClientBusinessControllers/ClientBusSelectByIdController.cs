/*
 * Returns one client business record for GET api/ClientBusSelectById/{id}. It passes the id and a
 * new presenter to the input port through MediatR and returns the presenter's content afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientBusinessPresenters;
using UseCases.ClientBusinessUseCases.Requests;
using UseCasesDTOs.ClientBusiness;

namespace Controllers.ClientBusinessControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientBusSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;
  
    public ClientBusSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }
    
    /// <summary>
    /// Non-integer ids match no route.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<ClientBusinessSelect> Get(int id)
    {
        
        var presenter = new ClientBusSelectPresenter();
        await _mediator.Send(new ClientBusSelectByIdInputPort(id, presenter));
        return presenter.Content;
    }

}
