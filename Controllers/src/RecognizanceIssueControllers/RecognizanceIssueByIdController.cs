/*
 * Returns one issue for GET api/RecognizanceIssueById/{id}. A fresh presenter is wrapped in the
 * MediatR request, and that presenter's Content is returned after Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.RecognizanceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment such as /abc does not match this route at
    /// all.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<IssueAdvancedListItem> Get(int id)
    {
        var presenter = new IssueSelectedPresenter();
        await _mediator.Send(new RecognizanceIssueByIdInputPort(id, presenter));
        return presenter.Content;
    }
}
