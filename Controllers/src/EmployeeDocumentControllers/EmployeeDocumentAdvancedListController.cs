/*
 * Lists one employee's documents as EmployeeDocumentAdvancedListItem entries on GET
 * api/EmployeeDocumentAdvancedList. employeeId is not in the route, so it binds from the query
 * string; it is sent with a new presenter, and the presenter's Content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeDocumentPresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeDocumentUseCases.Requests;
using UseCasesDTOs.EmployeeDocument;

namespace Controllers.EmployeeDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDocumentAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDocumentAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeDocumentAdvancedListItem>> Get(int employeeId)
    {
        EmployeeDocumentAdvancedListPresenter presenter = new();

        await _mediator.Send(new EmployeeDocumentAdvancedListInputPort(employeeId, presenter));

        return presenter.Content;
    }
}
