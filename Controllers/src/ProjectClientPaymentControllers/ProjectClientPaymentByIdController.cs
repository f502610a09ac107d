/*
 * Fetches one client payment at GET api/ProjectClientPaymentById/{paymentId}: the id and a new
 * presenter go into one request, the mediator sends it, and the presenter's Content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientPaymentPresenters;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs.ProjectClientPayment;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentByIdController(IMediator mediator) : ControllerBase
{

    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Non-integer path segments do not match the int constraint, so paymentId is always an integer
    /// here.
    /// </summary>
    [HttpGet("{paymentId:int}")]
    public async Task<ProjectClientPaymentSelect> Get(int paymentId)
    {
        ProjectClientPaymentSelectPresenter presenter = new();
        ProjectClientPaymentByIdInputPort requester = new(paymentId, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
