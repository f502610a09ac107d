/*
 * Takes the same EmployeeDeregisterData body as the deregister endpoint but sends it as an edit
 * request on POST api/EmployeeDeregisterEdit. The shared updated message is returned only when the
 * send completes without throwing.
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
public class EmployeeDeregisterEditController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDeregisterEditController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> DeregisterEdit([FromBody] EmployeeDeregisterData employee, int loggedUserId)
    {
        await _mediator.Send(new EmployeeDeregisterEditInputPort(employee, loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
