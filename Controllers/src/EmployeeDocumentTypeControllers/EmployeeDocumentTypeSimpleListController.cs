/*
 * Returns GenericCatalog entries of employee document types for GET
 * api/EmployeeDocumentTypeSimpleList. The employeeStatusId query value goes to the presenter's
 * constructor, not to the MediatR request.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Presenters.EmployeeDocumentTypePresenters;
using System.Collections.Generic;
using System.Threading.Tasks;
using UseCases.EmployeeDocumentTypeUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.EmployeeDocumentTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class EmployeeDocumentTypeSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public EmployeeDocumentTypeSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(byte employeeStatusId)
    {
        // The request is therefore identical for every status value, and only the presenter ever
        // sees employeeStatusId.
        EmployeeDocumentTypeSimpleListPresenter presenter = new(employeeStatusId);

        await _mediator.Send(new EmployeeDocumentTypeSimpleListInputPort(presenter));

        return presenter.Content;
    }
}
