/*
 * Returns a GenericCatalog list for GET api/SatPaymentTypeSimpleList, which has no input. The
 * controller sends a request holding a new presenter and returns the presenter's Content
 * afterwards.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.SatPaymentTypePresenters;
using UseCases.SatPaymentTypeUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.SatPaymentTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class SatPaymentTypeSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SatPaymentTypeSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        var presenter = new SatPaymentTypeSimpleListPresenter();
        await _mediator.Send(new SatPaymentTypeSimpleListInputPort(presenter));
        // Because of the await above, this line runs only after the request has completed.
        return presenter.Content;
    }
}
