/*
 * Handles GET api/CountrySimpleList by passing a new presenter inside an input port through
 * MediatR and returning its Content list once the awaited Send has finished.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CountryPresenters;
using UseCases.CountryUseCases.Requests;
using UseCasesDTOs.Country;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountrySimpleListController (IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpGet]
  public async Task<List<CountrySimpleListItem>> Get()
  {
    var presenter = new CountrySimpleListPresenter();
    var inputPort = new CountrySimpleListInputPort(presenter);
    await _mediator.Send(inputPort);
    return presenter.Content;
  }
}
