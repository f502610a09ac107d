/*
 * Returns EmployeeSimpleListItem entries for the profile named in GET
 * api/EmployeeSimpleListByProfile/{profileId}. The profile id and a new presenter go into the
 * MediatR request, and the presenter's Content is read after the send completes.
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
public class EmployeeSimpleListByProfileController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSimpleListByProfileController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// profileId comes from the route and must be an integer for the route to match.
    /// </summary>
    [HttpGet("{profileId:int}")]
    public async Task<List<EmployeeSimpleListItem>> Get(int profileId)
    {
        EmployeeSimpleListPresenter presenter = new();

        await _mediator.Send(new EmployeeSimpleListByProfileInputPort(profileId, presenter));

        return presenter.Content;
    }
}
