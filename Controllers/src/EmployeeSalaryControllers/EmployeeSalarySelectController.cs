/*
 * Returns one EmployeeSalaryDto for GET api/EmployeeSalarySelect/{id} with employeeId taken from
 * the query string. The salary list for employeeId is requested exactly as in the list endpoint.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeSalaryPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeSalariesUseCases.Requests;
using UseCasesDTOs.EmployeeSalaries;

namespace Controllers.EmployeeSalaryControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalarySelectController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalarySelectController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("{id:int}")]
    public async Task<EmployeeSalaryDto> Get(int id, int employeeId)
    {
        // The route id goes only to the presenter; the request itself knows just employeeId.
        EmployeeSalarySelectPresenter presenter = new(id);

        await _mediator.Send(new EmployeeSalaryAdvancedListInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
