/*
 * Returns EmployeeForManHoursListItem entries for GET api/EmployeeForManHoursList. The caller's
 * loggedUserId, bound from the query string, goes into the MediatR request along with a new
 * presenter, and that presenter's Content is returned afterwards.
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
public class EmployeeForManHoursListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeForManHoursListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<EmployeeForManHoursListItem>> Get(int loggedUserId)
    {
        EmployeeForManHoursListPresenter presenter = new();

        await _mediator.Send(new EmployeeForManHoursListInputPort(loggedUserId, presenter));

        return presenter.Content;
    }
}
