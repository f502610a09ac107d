/*
 * Serves GET api/EmployeeListReport, which takes no input. The request wraps a fresh presenter,
 * and once MediatR's Send finishes, that presenter's Content is the response.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeListReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeListReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeListReportDto>> Get()
    {
        var presenter = new EmployeeListReportPresenter();
        await _mediator.Send(new ReportEmployeeListInputPort(presenter));
        // This read relies on the await above, which guarantees the request has finished first.
        return presenter.Content;
    }
}
