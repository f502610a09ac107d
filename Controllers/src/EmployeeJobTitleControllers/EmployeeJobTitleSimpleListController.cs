/*
 * Returns the job-title catalog as GenericCatalog entries for GET api/EmployeeJobTitleSimpleList.
 * The MediatR request carries only a new presenter, and that presenter's Content is returned after
 * the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeJobTitlePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeJobTitleUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.EmployeeJobTitleControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeJobTitleSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeJobTitleSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        // No input reaches the request, so every call asks for the same list.
        EmployeeJobTitleSimpleListPresenter presenter = new();

        await _mediator.Send(new EmployeeJobTitleSimpleListInputPort(presenter));

        return presenter.Content;
    }
}
