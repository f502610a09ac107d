/*
 * Handles GET api/CountrySelectById/{id}: the id and a new presenter go into an input port sent
 * through MediatR, and the presenter's nullable Content is returned after Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CountryPresenters;
using UseCases.CountryUseCases.Requests;
using UseCasesDTOs.Country;

namespace Controllers.CountryControllers;
[Route("api/[controller]")]
[ApiController]
public class CountrySelectByIdController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpGet("{id:int}")]
  public async Task<CountrySelectData?> Get(int id)
  {
    var presenter = new CountrySelectPresenter();
    var inputPort = new CountrySelectByIdInputPort(id, presenter);
    await _mediator.Send(inputPort);
    return presenter.Content;
  }
}
