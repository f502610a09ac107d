/*
 * Handles POST api/EmployeeDeregister by sending the body's deregistration data and the acting
 * user's id through MediatR. It then replies with the shared updated message; no presenter is
 * used, so nothing from the handler reaches the response.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDeregisterController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDeregisterController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Deregister([FromBody] EmployeeDeregisterData employee, int loggedUserId)
    {
        await _mediator.Send(new EmployeeDeregisterInputPort(employee, loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
