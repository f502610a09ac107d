/*
 * Handles PUT api/TelnelorIssuerUpdate: TelnelorIssuerUpdateData from the body and loggedUserId
 * from the query string travel in one input port through MediatR, and a fixed updated message is
 * returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.TelnelorIssuerUseCases.Requests;
using UseCasesDTOs.TelnelorIssuer;

namespace Controllers.TelnelorIssuerControllers;
[Route("api/[controller]")]
[ApiController]
public class TelnelorIssuerUpdateController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpPut]
  public async Task<string> Update([FromBody] TelnelorIssuerUpdateData telnelorIssuer, int loggedUserId)
  {
    var inputPort = new TelnelorIssuerUpdateInputPort(telnelorIssuer, loggedUserId);
    await _mediator.Send(inputPort);
    return GenericMessagePresenter.UpdatedMessage;
  }
}
