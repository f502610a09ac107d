/*
 * Handles DELETE api/CountryDelete/{countryId}, where the int route constraint matches only
 * integer ids. countryId and a query-string loggedUserId are sent through MediatR, then a fixed
 * deleted message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CountryUseCases.Requests;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountryDeleteController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpDelete("{countryId:int}")]
  public async Task<string> Delete(int countryId, int loggedUserId)
  {
    var inputPort = new CountryDeleteInputPort(countryId, loggedUserId);
    await _mediator.Send(inputPort);
    return GenericMessagePresenter.DeletedMessage;
  }
}
