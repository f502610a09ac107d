/*
 * Serves GET api/ProjectClientContractReport?loggedUserId=N. The request carries the user id ahead
 * of a fresh presenter, and that presenter's Content list is returned after the awaited Send.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientContractReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectClientContractReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectClientContractReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectClientContractReportPresenter();
        await _mediator.Send(new ProjectClientContractReportInputPort(loggedUserId, presenter));
        // Reading here, after the await, returns what the request's handler left in the presenter.
        return presenter.Content;
    }
}
