/*
 * Serves GET api/SupplierListReport?categoryId=N. It passes the category id and a new presenter
 * through MediatR, then returns the presenter's Content list.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ReportPresenters;
using UseCases.ReportUseCases.Requests;
using UseCasesDTOs.Reports;

namespace Controllers.ReportControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierListReportController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierListReportController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<SupplierReportDto>> Get(byte categoryId)
    {
        var presenter = new SupplierListReportPresenter();
        await _mediator.Send(new ReportSupplierListInputPort(categoryId, presenter));
        return presenter.Content;
    }
}
