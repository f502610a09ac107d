/*
 * Updates a salary record on PUT api/EmployeeSalaryUpdate from the inferred request body and the
 * acting user's id. It returns the shared updated message after MediatR finishes; the Get name
 * plays no part, because HttpPut sets the verb.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeSalariesUseCases.Requests;
using UseCasesDTOs.EmployeeSalaries;

namespace Controllers.EmployeeSalaryControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalaryUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Get(EmployeeSalaryUpdateDto model, int loggedUserId)
    {
        // As with salary create, loggedUserId precedes the model in this request's constructor.
        await _mediator.Send(new EmployeeSalaryUpdateInputPort(loggedUserId, model));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
