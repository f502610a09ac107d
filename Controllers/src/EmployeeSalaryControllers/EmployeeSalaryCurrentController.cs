/*
 * Returns a single EmployeeSalaryDto for GET api/EmployeeSalaryCurrent. It sends the salary list
 * request for the query-string employeeId, the same request the advanced list uses, but with an
 * EmployeeSalaryCurrentPresenter, whose Content becomes the response.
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
public class EmployeeSalaryCurrentController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryCurrentController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<EmployeeSalaryDto> Get(int employeeId)
    {
        EmployeeSalaryCurrentPresenter presenter = new();

        await _mediator.Send(new EmployeeSalaryAdvancedListInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
