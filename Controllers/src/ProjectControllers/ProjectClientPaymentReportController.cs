/*
 * Builds a client payment report for one project, using the id from the route. The request handler
 * fills the presenter, and its content is returned after the awaited send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentReportController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{projectId:int}")]
    public async Task<ReportClientPayment> Get(int projectId)
    {
        ProjectClientPaymentReportPresenter presenter = new();

        await _mediator.Send(new ReportClientPaymentInputPort(projectId, presenter));

        return presenter.Content;
    }
}
