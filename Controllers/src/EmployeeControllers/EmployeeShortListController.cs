/*
 * Returns EmployeeShortListItem entries for GET api/EmployeeShortList. The query-string
 * loggedUserId and a new presenter are sent through MediatR, and the presenter's Content becomes
 * the response once the send has been awaited.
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
public class EmployeeShortListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeShortListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeShortListItem>> Get(int loggedUserId)
    {
        EmployeeShortListPresenter presenter = new();

        await _mediator.Send(new EmployeeShortListInputPort(loggedUserId, presenter));

        return presenter.Content;
    }
}
