/*
 * Handles POST api/BusinessUnitCreate. Unlike the other create endpoints here, it passes a
 * presenter into the input port along with the body and query-string loggedUserId, and returns
 * that presenter's dictionary Content after Send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorBusinessUnitPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace Controllers.TelnelorBusinessUnitControllers;
[Route("api/[controller]")]
[ApiController]
public class BusinessUnitCreateController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpPost]
  public  async Task<IDictionary<string, object?>> Create([FromBody] TelnelorBusinessUnitCreateData businessUnit, int loggedUserId)
  {
    var presenter = new BusinessUnitCreatedPresenter();
    var inputPort = new BusinessUnitCreateInputPort(businessUnit, loggedUserId, presenter);
    await _mediator.Send(inputPort);
    return presenter.Content;
  }
}
