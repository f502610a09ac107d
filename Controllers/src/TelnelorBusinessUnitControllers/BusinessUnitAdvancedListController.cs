/*
 * Handles GET api/BusinessUnitAdvancedList, the route taken from the class name rather than the
 * namespace. A new presenter rides in an input port through MediatR and its Content list is
 * returned afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorBusinessUnitPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;

namespace Controllers.TelnelorBusinessUnitControllers;
[Route("api/[controller]")]
[ApiController]
public class BusinessUnitAdvancedListController(IMediator mediator) : ControllerBase
{
  private readonly IMediator _mediator = mediator;

  [HttpGet]
  public async Task<List<UseCasesDTOs.TelnelorBusinessUnit.TelnelorBusinessUnitAdvancedListItem>> Get()
  {
    var presenter = new BusinessUnitAdvancedListPresenter();
    var inputPort = new BusinessUnitAdvancedListInputPort(presenter);
    await _mediator.Send(inputPort);
    return presenter.Content;
  }
}
