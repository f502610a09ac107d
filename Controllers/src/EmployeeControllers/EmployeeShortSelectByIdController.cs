/*
 * Answers GET api/EmployeeShortSelectById/{employeeId} with the same EmployeeByIdInputPort used by
 * the full employee lookup, but paired with an EmployeeShortSelectPresenter. The presenter, not
 * the request, decides that the result has the EmployeeShortSelectData shape.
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
public class EmployeeShortSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeShortSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("{employeeId:int}")]
    public async Task<EmployeeShortSelectData> Get(int employeeId)
    {
        EmployeeShortSelectPresenter presenter = new();

        await _mediator.Send(new EmployeeByIdInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
