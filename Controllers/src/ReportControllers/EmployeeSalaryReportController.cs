/*
 * Serves GET api/EmployeeSalaryReport without parameters. A presenter created per call rides in
 * the MediatR request, and its Content list is returned after Send.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalaryReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeSalaryReportDto>> Get()
    {
        var presenter = new EmployeeSalaryReportPresenter();
        await _mediator.Send(new ReportEmployeeSalaryInputPort(presenter));
        // The value is taken only after the awaited Send, so the handler has already had its
        // chance to fill it.
        return presenter.Content;
    }
}
