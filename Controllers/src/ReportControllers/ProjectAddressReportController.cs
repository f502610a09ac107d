/*
 * Serves GET api/ProjectAddressReport?loggedUserId=N. The user id and a new presenter go into one
 * MediatR request, and the presenter's Content is returned after Send.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAddressReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectAddressReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectAddressReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectAddressReportPresenter();
        await _mediator.Send(new ProjectAddressReportInputPort(loggedUserId, presenter));
        return presenter.Content;
    }
}
