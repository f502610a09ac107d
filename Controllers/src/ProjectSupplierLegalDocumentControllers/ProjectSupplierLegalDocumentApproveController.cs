/*
 * Serves PATCH api/ProjectSupplierLegalDocumentApprove/{supplierLegalDocumentId} by sending an
 * approve request with the acting user's id through MediatR, then returning a fixed updated
 * message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentApproveController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentApproveController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// The PATCH carries no body, so the document id comes from the route and loggedUserId from the
    /// query string.
    /// </summary>
    [HttpPatch("{supplierLegalDocumentId:int}")]
    public async Task<string> Approve(int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort =
            new ProjectSupplierLegalDocumentApproveInputPort(supplierLegalDocumentId,
                loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
