/*
 * Returns project deliveries as generic catalog entries. The request takes no filter, only the
 * presenter, which the handler fills before its content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectDeliveryPresenters;
using UseCases.ProjectDeliveryUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ProjectDeliveryControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectDeliverySimpleListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        ProjectDeliverySimpleListPresenter presenter = new ();

        await _mediator.Send(new ProjectDeliverySimpleListInputPort(presenter));

        return presenter.Content;
    }
}
