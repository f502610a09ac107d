/*
 * Serves GET api/ProjectGeneralReport?loggedUserId=N. The request wraps the user id and a fresh
 * presenter, and after the awaited Send, the presenter's Content list is returned.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectGeneralReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectGeneralReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectGeneralReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectGeneralReportPresenter();
        await _mediator.Send(new ReportProjectGeneralInputPort(loggedUserId, presenter));
        // This value depends on the await above, which lets the request's handler finish first.
        return presenter.Content;
    }
}
