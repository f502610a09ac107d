/*
 * Returns a GenericCatalog list for GET api/SatPaymentMethodSimpleList without parameters. It
 * wraps a fresh presenter in the MediatR request and returns that presenter's Content once Send
 * finishes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.SatPaymentMethodPresenters;
using UseCases.SatPaymentMethodUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.SatPaymentMethodControllers;

[Route("api/[controller]")]
[ApiController]
public class SatPaymentMethodSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SatPaymentMethodSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        var presenter = new SatPaymentMethodSimpleListPresenter();
        await _mediator.Send(new SatPaymentMethodSimpleListInputPort(presenter));
        // Reading before the await would return the presenter before the handler has run.
        return presenter.Content;
    }
}
