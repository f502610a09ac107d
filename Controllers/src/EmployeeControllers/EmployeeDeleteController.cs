/*
 * Deletes an employee on DELETE api/EmployeeDelete/{employeeId}. It passes the target id and the
 * acting user's id to MediatR, then replies with a shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{employeeId:int}")]
    public async Task<string> Delete(int employeeId, int loggedUserId)
    {
        // If the handler throws, the exception propagates and the message below is never returned.
        await _mediator.Send(new EmployeeDeleteInputPort(employeeId, loggedUserId));

        return GenericMessagePresenter.DeletedMessage;
    }
}
