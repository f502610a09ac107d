/*
 * Returns payment data for one client legal document at GET
 * api/ProjectClientPaymentAdvancedList/{clientLegalDocument}, wrapping the id and a new presenter
 * in a request, sending it, and returning the presenter's Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientPaymentPresenters;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs.ProjectClientPayment;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProjectClientPaymentAdvancedListController(IMediator mediator)
    => _mediator = mediator;

    [HttpGet("{clientLegalDocument:int}")]
    public async Task<ProjectClientPaymentAdvancedList> Get(int clientLegalDocument)
    {
        ProjectClientPaymentAdvancedListPresenter presenter = new();
        ProjectClientPaymentAdvancedListInputPort requester = new(clientLegalDocument, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
