/*
 * Serves GET api/ProjectContactReport?loggedUserId=N. It sends the user id with a new presenter
 * through MediatR, then returns the presenter's Content.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectContactReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectContactReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectContactReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectContactReportPresenter();
        // The presenter is passed inside the request, and the controller reads it back only once
        // this call completes.
        await _mediator.Send(new ProjectContactReportInputPort(loggedUserId, presenter));
        return presenter.Content;
    }
}
