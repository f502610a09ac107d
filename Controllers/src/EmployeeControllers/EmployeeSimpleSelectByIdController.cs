/*
 * Returns one employee by employee id for GET api/EmployeeSimpleSelectById/{employeeId}, using a
 * new presenter passed inside an EmployeeByIdInputPort and reading its Content afterwards.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;
using UseCasesDTOs._Common;
using Presenters.EmployeePresenters;

namespace Controllers.EmployeeControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeSimpleSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeSimpleSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet("{employeeId:int}")]
        public async Task<EmployeeForManHoursListItem> Get(int employeeId)
        {
            // The by-user-id endpoint uses this same presenter type and return type; only the
            // request type and the key differ.
            var presenter = new EmployeeSimpleSelectPresenter();
            await _mediator.Send(new EmployeeByIdInputPort(employeeId,presenter));
            // Read after the awaited Send, so it holds what the request's handling stored.
            return presenter.Content;
        }

    }
}
