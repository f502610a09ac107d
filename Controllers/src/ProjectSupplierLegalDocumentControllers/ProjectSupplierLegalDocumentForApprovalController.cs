/*
 * Serves PATCH api/ProjectSupplierLegalDocumentForApproval/{supplierLegalDocumentId} by sending a
 * for-approval request with the acting user's id through MediatR, then replying with a fixed
 * updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentForApprovalController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentForApprovalController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// This has the same route shape as the approve and reject actions, so only the controller name
    /// in the path tells the three apart.
    /// </summary>
    [HttpPatch("{supplierLegalDocumentId:int}")]
    public async Task<string> ForApproval(int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort =
            new ProjectSupplierLegalDocumentForApprovalInputPort(
                supplierLegalDocumentId,
                loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
