/*
 * Deletes the document named in DELETE api/EmployeeDocumentDelete/{employeeDocumentId}, passing
 * the acting user's id along. When the MediatR send completes without throwing, it returns the
 * shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using System.Threading.Tasks;
using UseCases.EmployeeDocumentUseCases.Requests;

namespace Controllers.EmployeeDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDocumentDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDocumentDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{employeeDocumentId:int}")]
    public async Task<string> Delete(int employeeDocumentId, int loggedUserId)
    {
        await _mediator.Send(new EmployeeDocumentDeleteInputPort(employeeDocumentId, loggedUserId));

        return GenericMessagePresenter.DeletedMessage;
    }
}
