/*
 * Lists real estate types as GenericCatalog items for GET api/RealEstateTypeSimpleList. It sends a
 * parameterless input port carrying a new presenter and returns that presenter's Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RealEstateTypePresenters;
using UseCases.RealEstateTypeUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.RealEstateTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class RealEstateTypeSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RealEstateTypeSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>?> Get()
    {
        var presenter = new RealEstateTypeSimpleListPresenter();
        await _mediator.Send(new RealEstateTypeSimpleListInputPort(presenter));
        // May be null; the action's return type allows it.
        return presenter.Content;
    }
}
