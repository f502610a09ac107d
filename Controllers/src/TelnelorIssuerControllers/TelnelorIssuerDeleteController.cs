/*
 * Handles DELETE api/TelnelorIssuerDelete/{id}, integer ids only. The id and a query-string
 * loggedUserId are sent through MediatR in an input port, and a fixed deleted message is returned
 * afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace Controllers.TelnelorIssuerControllers;
[Route("api/[controller]")]
[ApiController]
public class TelnelorIssuerDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{id:int}")]
    public async Task<string> Delete(int id, int loggedUserId)
    {
        var inputPort = new TelnelorIssuerDeleteInputPort(id, loggedUserId);
        await _mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
