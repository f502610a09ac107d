/*
 * Lists projects as generic catalog entries for an invoice id and a logged user, both taken from
 * the query string. The handler fills the presenter that the action returns.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectForRecognizanceController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(int invoiceId, int loggedUserId)
    {
        ProjectGenericSimpleListPresenter presenter = new();

        await _mediator.Send(new ProjectForRecognizanceSimpleListInputPort(invoiceId, loggedUserId, presenter));

        return presenter.Content;
    }
}
