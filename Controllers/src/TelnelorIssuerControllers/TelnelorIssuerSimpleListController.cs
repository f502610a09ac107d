/*
 * Handles GET api/TelnelorIssuerSimpleList by sending a fresh presenter inside an input port
 * through MediatR and returning its Content as a list of GenericCatalog items after Send
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorIssuerPresenters;
using UseCases.TelnelorIssuerUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.TelnelorIssuerControllers;
[Route("api/[controller]")]
[ApiController]
public class TelnelorIssuerSimpleListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
      var presenter = new TelnelorIssuerSimpleListPresenter();
      var input = new TelnelorIssuerSimpleListInputPort(presenter);
      await _mediator.Send(input);
      return presenter.Content;
    }
}
