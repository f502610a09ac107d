/*
 * Serves DELETE api/ProjectSupplierPaymentDelete/{supplierPaymentId} by sending the id and the
 * acting user through MediatR, then replying with a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentDeleteController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpDelete("{supplierPaymentId:int}")]
    public async Task<string> Delete(int supplierPaymentId,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierPaymentDeleteInputPort(supplierPaymentId,
            loggedUserId);
        // If the handler throws, the exception leaves this action before the message line runs.
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
