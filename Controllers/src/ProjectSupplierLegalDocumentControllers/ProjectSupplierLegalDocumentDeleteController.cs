/*
 * Serves DELETE api/ProjectSupplierLegalDocumentDelete/{supplierLegalDocumentId} by sending the id
 * and the acting user through MediatR, then replying with a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentDeleteController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpDelete("{supplierLegalDocumentId:int}")]
    public async Task<string> Delete(int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort =
            new ProjectSupplierLegalDocumentDeleteInputPort(supplierLegalDocumentId,
                loggedUserId);
        // Handler exceptions propagate out of the await, so the deleted message is returned only
        // when the request completes.
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
