/*
 * Creates an employee on POST api/EmployeeCreate from the JSON body plus the calling user's id. It
 * returns the string-keyed dictionary the presenter holds once MediatR has run the create request.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<IDictionary<string, object>> Create([FromBody] EmployeeCreateData employee, int loggedUserId)
    {
        EmployeeCreatedPresenter presenter = new();

        await _mediator.Send(new EmployeeCreateInputPort(employee, loggedUserId, presenter));

        return presenter.Content;
    }
}
