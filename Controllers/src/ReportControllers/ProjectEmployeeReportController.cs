/*
 * Serves GET api/ProjectEmployeeReport?loggedUserId=N. The query value and a fresh presenter form
 * one MediatR request, and the presenter's Content becomes the response.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectEmployeeReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectEmployeeReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectEmployeeReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectEmployeeReportPresenter();
        await _mediator.Send(new ProjectEmployeeReportInputPort(loggedUserId, presenter));
        // This read follows the awaited Send, so the request has already run.
        return presenter.Content;
    }
}
