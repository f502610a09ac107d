/*
 * Creates a salary record on POST api/EmployeeSalaryCreate and replies with the shared created
 * message. model has no [FromBody], but ApiController infers the body as the source for a complex
 * type; the action name Get has no effect on routing.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeSalariesUseCases.Requests;
using UseCasesDTOs.Employee;
using UseCasesDTOs.EmployeeSalaries;

namespace Controllers.EmployeeSalaryControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSalaryCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSalaryCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Get(EmployeeSalaryCommonDto model, int loggedUserId)
    {
        // Here loggedUserId comes first and the model second, the reverse of the document and
        // employee create requests.
        await _mediator.Send(new EmployeeSalaryCreateInputPort(loggedUserId, model));

        return GenericMessagePresenter.CreatedMessage;
    }
}
