/*
 * Handles POST api/CountryCreate: the body becomes CountryCommonData and loggedUserId comes from
 * the query string. Both go into an input port sent through MediatR, and a fixed created message
 * is returned afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CountryUseCases.Requests;
using UseCasesDTOs.Country;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountryCreateController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpPost]
  public async Task<string> Create([FromBody] CountryCommonData country, int loggedUserId)
  {
    var inputPort = new CountryCreateInputPort(country, loggedUserId);
    await _mediator.Send(inputPort);
    // Reached only when the awaited Send finishes without throwing; an exception raised during
    // Send propagates instead of this message.
    return GenericMessagePresenter.CreatedMessage;
  }
}
