/*
 * Serves PATCH api/ProjectSupplierPaymentCancel/{supplierPaymentId} by sending a cancel request
 * with the acting user's id through MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentCancelController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentCancelController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPatch("{supplierPaymentId:int}")]
    public async Task<string> Cancel(int supplierPaymentId,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierPaymentCancelInputPort(supplierPaymentId,
            loggedUserId);
        await this._mediator.Send(inputPort);
        // Cancelling replies with the updated message rather than the deleted one, in line with
        // its PATCH verb.
        return GenericMessagePresenter.UpdatedMessage;
    }
}
