/*
 * Lists the projects tied to one employee, with employeeId taken from the query string. MediatR
 * dispatches the request, and its handler fills the employee-specific presenter that is returned
 * after the await.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAdvancedListByEmployeeController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectByEmployeeAdvancedListItem>> Get(int employeeId)
    {
        ProjectForEmployeeAdvancedListPresenter presenter = new ();

        await _mediator.Send(new ProjectAdvancedListByEmployeeInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
