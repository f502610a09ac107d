/*
 * Serves GET api/ProjectSupplierContractReport?loggedUserId=N. The user id and a new presenter
 * travel in one MediatR request, and the presenter's Content is returned once Send completes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierContractReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierContractReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectSupplierContractReportDto>> Get(int loggedUserId)
    {
        var presenter = new ProjectSupplierContractReportPresenter();
        await _mediator.Send(new ProjectSupplierContractReportInputPort(loggedUserId, presenter));
        // This read must stay after the awaited Send, or it would run before the request has
        // finished.
        return presenter.Content;
    }
}
