/*
 * Handles PUT api/CountryUpdate: the body binds to CountryUpdateData and loggedUserId binds from
 * the query string. After MediatR processes the input port, a fixed updated message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CountryUseCases.Requests;
using UseCasesDTOs.Country;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountryUpdateController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpPut]
  public async Task<string> Update([FromBody] CountryUpdateData country, int loggedUserId)
  {
    var inputPort = new CountryUpdateInputPort(country, loggedUserId);
    await _mediator.Send(inputPort);
    return GenericMessagePresenter.UpdatedMessage;
  }
}
