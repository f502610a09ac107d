/*
 * Creates an employee document on POST api/EmployeeDocumentCreate from the JSON body and the
 * acting user's query-string id. Once MediatR finishes without throwing, it replies with the
 * shared created message; no handler output is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeDocumentUseCases.Requests;
using UseCasesDTOs.EmployeeDocument;

namespace Controllers.EmployeeDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDocumentCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDocumentCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create([FromBody] EmployeeDocumentCreateData employeeDocument, int loggedUserId)
    {
        await _mediator.Send(new EmployeeDocumentCreateInputPort(employeeDocument, loggedUserId));

        return GenericMessagePresenter.CreatedMessage;
    }
}
