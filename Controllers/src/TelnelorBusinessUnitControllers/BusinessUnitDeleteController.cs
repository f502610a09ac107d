/*
 * Handles DELETE api/BusinessUnitDelete/{businessUnitId}, integer ids only. The id and a
 * query-string loggedUserId are sent through MediatR, and a fixed deleted message is returned once
 * Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;

namespace Controllers.TelnelorBusinessUnitControllers;
[Route("api/[controller]")]
[ApiController]
public class BusinessUnitDeleteController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpDelete("{businessUnitId:int}")]
  public async Task<string> Delete(int businessUnitId, int loggedUserId)
  {
    var inputPort = new BusinessUnitDeleteInputPort(businessUnitId, loggedUserId);
    await _mediator.Send(inputPort);
    return GenericMessagePresenter.DeletedMessage;
  }
}
