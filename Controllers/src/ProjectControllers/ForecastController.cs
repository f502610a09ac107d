/*
 * Serves a yearly forecast report: the query values from a GET request go to a MediatR handler,
 * which fills the presenter that is then returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ForecastController(IMediator mediator) : ControllerBase
{
    private IMediator _mediator = mediator;
    
    [HttpGet]
    public async Task<ForeCastReport> Get(int year, int loggedUserId)
    {
        ForecastPresenter presenter = new();

        await _mediator.Send(new ForecastInputPort(year, loggedUserId, presenter));

        // Read only after the awaited send, once the handler has set it.
        return presenter.Content;
    }
}
