/*
 * Returns GenericCatalog entries for GET api/EmployeeExtraProfileSimpleList. The query-string
 * employeeId and a new presenter travel in the MediatR request, and the presenter's Content is
 * read once the send has been awaited.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeExtraProfilePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeExtraProfileUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.EmployeeExtraProfileControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeExtraProfileSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeExtraProfileSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(int employeeId)
    {
        // Building the presenter inside the action keeps each request's result separate.
        EmployeeExtraProfileSimpleListPresenter presenter = new();

        await _mediator.Send(new EmployeeExtraProfileSimpleListInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
