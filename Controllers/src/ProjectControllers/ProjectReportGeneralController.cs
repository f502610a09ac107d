/*
 * Builds the general report for one project at GET api/ProjectReportGeneral?projectId=..., sending
 * the id and a new presenter through the mediator and returning the presenter's Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectReportGeneralController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<ReportProjectGeneral?> Get(int projectId)
    {
        ProjectReportGeneralPresenter presenter = new();
        ProjectGeneralReportInputPort requester = new(projectId, presenter);
        await _mediator.Send(requester);
        return presenter.Content;
    }
}
