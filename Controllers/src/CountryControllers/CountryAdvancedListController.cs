/*
 * Handles GET api/CountryAdvancedList by wrapping a fresh presenter in an input port, sending it
 * through MediatR, and returning the presenter's Content, which is read only after Send has
 * completed.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CountryPresenters;
using UseCases.CountryUseCases.Requests;
using UseCasesDTOs.Country;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountryAdvancedListController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpGet]
  public async Task<List<CountryAdvancedListItem>> Get()
  {
    var presenter = new CountryAdvancedListPresenter();
    var input = new CountryAdvancedListInputPort(presenter);
    await _mediator.Send(input);
    return presenter.Content;
  }
}
