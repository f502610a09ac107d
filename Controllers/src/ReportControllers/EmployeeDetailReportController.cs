/*
 * Serves GET api/EmployeeDetailReport with no parameters. A new presenter goes inside the MediatR
 * request, and its Content list is returned after Send completes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDetailReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDetailReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeDetailReportDto>> Get()
    {
        var presenter = new EmployeeDetailReportPresenter();
        await _mediator.Send(new ReportEmployeeDetailInputPort(presenter));
        // Reading Content before the awaited Send would skip whatever the handler wrote into the
        // presenter.
        return presenter.Content;
    }
}
