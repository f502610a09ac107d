/*
 * Returns the job-level catalog as GenericCatalog entries for GET api/EmployeeJobLevelSimpleList.
 * The MediatR request carries only a new presenter, and that presenter's Content is returned after
 * the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeJobLevelPresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeJobLevelUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.EmployeeJobLevelControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeJobLevelSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeJobLevelSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        // No input reaches the request, so every call asks for the same list.
        EmployeeJobLevelSimpleListPresenter presenter = new();

        await _mediator.Send(new EmployeeJobLevelSimpleListInputPort(presenter));

        return presenter.Content;
    }
}
