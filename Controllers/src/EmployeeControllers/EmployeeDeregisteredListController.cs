/*
 * Lists deregistered employees as EmployeeDeregisterListItem entries on GET
 * api/EmployeeDeregisteredList. A new presenter travels inside the MediatR request, and its
 * Content is returned after the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDeregisteredListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDeregisteredListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeDeregisterListItem>> Get()
    {
        EmployeeDeregisteredListPresenter presenter = new();

        // The request type is DeregisteredEmployeeListInputPort, whose words run in a different
        // order from this controller's name.
        await _mediator.Send(new DeregisteredEmployeeListInputPort(presenter));

        return presenter.Content;
    }
}
