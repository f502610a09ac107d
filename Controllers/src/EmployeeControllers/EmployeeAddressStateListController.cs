/*
 * Answers GET api/EmployeeAddressStateList with a list of strings. A new presenter is placed
 * inside the MediatR request, and the action returns the presenter's Content only after the
 * awaited send has completed.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeUseCases.Requests;

namespace Controllers.EmployeeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeAddressStateListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeAddressStateListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<string>> Get()
    {
        // A new presenter is built on every call, so one request's output is never mixed into
        // another's.
        EmployeeAddressStateListPresenter presenter = new();

        await _mediator.Send(new EmployeeAddressStateListInputPort(presenter));

        return presenter.Content;
    }
}
