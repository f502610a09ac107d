/*
 * Serves GET on api/ClientAcceptanceAdvancedList by giving a new presenter to the input port,
 * sending it through MediatR and returning whatever list the presenter holds once the send
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientAcceptancePresenters;
using UseCases.ClientAcceptanceUseCases.Requests;
using UseCasesDTOs.ClientAcceptance;

namespace Controllers.ClientAcceptanceControllers;


[Route("api/[controller]")]
[ApiController]
public class ClientAcceptanceAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ClientAcceptanceAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ClientAcceptanceAdvancedListItem>> Get()
    {
        // A new instance for each request, and its Content is read only after the awaited send.
        var presenter = new ClientAcceptanceAdvancedListPresenter();
        await _mediator.Send(new ClientAcceptanceAdvancedListInputPort(presenter));
        return presenter.Content;
    }
}
