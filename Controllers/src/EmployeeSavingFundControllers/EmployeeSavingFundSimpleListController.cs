/*
 * Returns the saving-fund catalog as GenericCatalog entries for GET
 * api/EmployeeSavingFundSimpleList. The MediatR request carries only a new presenter, and that
 * presenter's Content is returned once the awaited send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeSavingFundPresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeSavingFundUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.EmployeeSavingFundControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeSavingFundSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeSavingFundSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        // No parameters reach the request, so every call asks for the same catalog.
        EmployeeSavingFundSimpleListPresenter presenter = new();

        await _mediator.Send(new EmployeeSavingFundSimpleListInputPort(presenter));

        return presenter.Content;
    }
}
