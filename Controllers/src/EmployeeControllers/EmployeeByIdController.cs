/*
 * Returns one employee's EmployeeSelectData for GET api/EmployeeById/{employeeId}. The id and a
 * new presenter go into a MediatR request, and the presenter's Content is read after the send
 * finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeePresenters;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Because of the :int constraint, a path segment that is not an integer fails to match this
    /// route and never reaches the action.
    /// </summary>
    [HttpGet("{employeeId:int}")]
    public async Task<EmployeeSelectData> Get(int employeeId)
    {
        EmployeeSelectPresenter presenter = new();

        await _mediator.Send(new EmployeeByIdInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
