/*
 * Serves GET api/EmployeeSystemReport with no input. It follows the same handoff: a new presenter
 * is placed in the request, Send is awaited, and the presenter's Content is returned.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSystemReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSystemReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeSystemReportDto>> Get()
    {
        var presenter = new EmployeeSystemReportPresenter();
        await _mediator.Send(new ReportEmployeeSystemInputPort(presenter));
        // This read is ordered after Send; moving it earlier would return the presenter before the
        // request has run.
        return presenter.Content;
    }
}
