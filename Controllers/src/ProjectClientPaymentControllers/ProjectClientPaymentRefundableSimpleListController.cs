/*
 * Returns refundable client payments as GenericCatalog entries at GET
 * api/ProjectClientPaymentRefundableSimpleList, passing project, period, invoice and section2Id
 * with a new presenter of the same type the simple-list endpoint uses.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientPaymentPresenters;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentRefundableSimpleListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(int projectId, string period, int invoiceId, int section2Id)
    {

        ProjectClientPaymentSimpleListPresenter presenter = new();
        ProjectClientPaymentRefundableSimpleListInputPort requester =
            new(projectId, period, invoiceId, section2Id, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
