/*
 * Lists salary records as EmployeeSalaryDto for GET api/EmployeeSalaryAdvancedList. The
 * query-string employeeId goes into the request with a new presenter, and that presenter's Content
 * is returned once MediatR has finished.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeSalaryPresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeSalariesUseCases.Requests;
using UseCasesDTOs.EmployeeSalaries;

namespace Controllers.EmployeeSalaryControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalaryAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeSalaryDto>> Get(int employeeId)
    {
        // The same request type also serves the current-salary and single-salary endpoints, each
        // paired with its own presenter.
        EmployeeSalaryAdvancedListPresenter presenter = new();

        await _mediator.Send(new EmployeeSalaryAdvancedListInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
