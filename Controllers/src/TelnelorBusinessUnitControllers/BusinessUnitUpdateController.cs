/*
 * Handles PUT api/BusinessUnitUpdate: TelnelorBusinessUnitUpdateData from the body and
 * loggedUserId from the query string are sent in one input port through MediatR, then a fixed
 * updated message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace Controllers.TelnelorBusinessUnitControllers;
[Route("api/[controller]")]
[ApiController]
public class BusinessUnitUpdateController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpPut]
  public async Task<string> Update([FromBody] TelnelorBusinessUnitUpdateData businessUnit, int loggedUserId)
  {
    var inputPort = new BusinessUnitUpdateInputPort(businessUnit, loggedUserId);
    await _mediator.Send(inputPort);
    return GenericMessagePresenter.UpdatedMessage;
  }
}
