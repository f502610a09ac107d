/*
 * Returns client payments as GenericCatalog entries at GET api/ProjectClientPaymentSimpleList,
 * sending project, period, invoice and section1Id with a new presenter and returning the
 * presenter's Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientPaymentPresenters;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentSimpleListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(int projectId, string period, int invoiceId, int section1Id)
    {

        ProjectClientPaymentSimpleListPresenter presenter = new();
        // The refundable endpoint differs from this one only in its request type and in passing
        // section2Id as the fourth argument.
        ClientPaymentSimpleListInputPort requester = new(projectId, period, invoiceId, section1Id, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
