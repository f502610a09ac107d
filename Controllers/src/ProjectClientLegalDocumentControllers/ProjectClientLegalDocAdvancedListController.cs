/*
 * Returns the advanced legal-document list for one project at GET
 * api/ProjectClientLegalDocAdvancedList/{projectId}, building a request from the project id and a
 * new presenter, sending it, and returning the presenter's Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientLegalDocumentPresenters;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocAdvancedListController : ControllerBase
{
    /// <summary>
    /// Set once by the constructor from dependency injection; the explicit constructor does the
    /// same job as the primary constructors of the other controllers here.
    /// </summary>
    private readonly IMediator _mediator;

    public ProjectClientLegalDocAdvancedListController(IMediator mediator)
    { _mediator = mediator; }

    [HttpGet("{projectId:int}")]
    public async Task<IEnumerable<ProjectClientLegalDocumentAdvancedListItem>> Get(int projectId)
    {
        ProjectClientLegalDocumentAdvancedListPresenter presenter = new();
        ProjectClientLegalDocAdvancedListInputPort requester = new(projectId, presenter);
        await _mediator.Send(requester);
        return presenter.Content;
    }
}
