/*
 * Serves GET api/EmployeeAdvancedList as a list of EmployeeAdvancedListItem. A new presenter
 * travels inside the MediatR request, and its Content is read only once the send has been awaited.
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
public class EmployeeAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The action takes no parameters, so the request that is sent carries nothing but the
    /// presenter.
    /// </summary>
    [HttpGet]
    public async Task<List<EmployeeAdvancedListItem>> Get()
    {
        EmployeeAdvancedListPresenter presenter = new();

        await _mediator.Send(new EmployeeAdvancedListInputPort(presenter));

        return presenter.Content;
    }
}
