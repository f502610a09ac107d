/*
 * Serves GET api/RecognizanceIssueAdvancedList?recognizanceId=N; the route token takes the class
 * name without the Controller suffix. A new presenter travels inside the MediatR request, and its
 * Content becomes the response once Send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.RecognizanceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<IssueAdvancedListItem>> Get(int recognizanceId)
    {
        var presenter = new IssueAdvancedListPresenter();
        await _mediator.Send(new RecognizanceIssueAdvancedListInputPort(recognizanceId, presenter));
        // This read comes only after the awaited Send, so it returns whatever the request's
        // handler left in the presenter.
        return presenter.Content;
    }
}
