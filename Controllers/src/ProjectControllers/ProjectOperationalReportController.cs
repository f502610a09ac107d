/*
 * Serves the operational project report for the logged user as a list of report rows. The MediatR
 * handler fills these into the presenter, which is returned after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectOperationalReportController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectOpReportDto>> Get(int loggedUserId)
    {
        ProjectOpReportPresenter presenter = new();

        await _mediator.Send(new OperationalReportInputPort(loggedUserId, presenter));

        return presenter.Content;
    }
}
