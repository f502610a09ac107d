/*
 * Handles GET api/TelnelorBusinessUnitSimpleList: a new presenter is sent through MediatR inside
 * an input port. Its Content is returned as a list of the shared GenericCatalog type after Send
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorBusinessUnitPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.TelnelorBusinessUnitControllers;
[Route("api/[controller]")]
[ApiController]
public class TelnelorBusinessUnitSimpleListController (IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
      var presenter = new TelnelorBusinessUnitSimpleListPresenter();
      var inputPort = new TelnelorBusinessUnitSimpleListInputPort(presenter);
      await _mediator.Send(inputPort);
      return presenter.Content;
    }
}
