/*
 * Returns a GenericCatalog list for GET api/SupplierCategorySimpleList with no parameters. A
 * presenter created per call travels inside the MediatR request, and its Content becomes the
 * response.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.SupplierCategoryPresenters;
using UseCases.SupplierCategoryUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.SupplierCategoryControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierCategorySimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierCategorySimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        var presenter = new SupplierCategorySimpleListPresenter();
        await _mediator.Send(new SupplierCategorySimpleListInputPort(presenter));
        // This read depends on the await before it, so the handler's output is already present
        // when it runs.
        return presenter.Content;
    }
}
