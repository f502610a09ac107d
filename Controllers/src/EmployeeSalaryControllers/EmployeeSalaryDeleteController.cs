/*
 * Deletes the salary record named in DELETE api/EmployeeSalaryDelete/{id}, passing the acting
 * user's query-string id along. It returns the shared deleted message only when the MediatR send
 * completes without throwing.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeSalariesUseCases.Requests;

namespace Controllers.EmployeeSalaryControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalaryDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{id:int}")]
    public async Task<string> Delete(int id, int loggedUserId)
    {
        await _mediator.Send(new EmployeeSalaryDeleteInputPort(id, loggedUserId));

        return GenericMessagePresenter.DeletedMessage;
    }
}
