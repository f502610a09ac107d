/*
 * Serves GET api/ProjectExpenseReport?loggedUserId=N by sending the user id and a new presenter
 * through MediatR. It returns the presenter's Content when Send finishes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectExpenseReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectExpenseReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectExpenseReportPresenter();
        await _mediator.Send(new ProjectExpenseReportInputPort(loggedUserId, presenter));
        // Any exception from Send propagates, so this line runs only after a completed request.
        return presenter.Content;
    }
}
