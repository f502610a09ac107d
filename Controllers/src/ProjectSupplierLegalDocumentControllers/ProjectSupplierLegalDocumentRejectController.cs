/*
 * Serves PATCH api/ProjectSupplierLegalDocumentReject/{supplierLegalDocumentId} by sending a
 * reject request with the acting user's id through MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentRejectController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentRejectController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPatch("{supplierLegalDocumentId:int}")]
    public async Task<string> Reject(int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort =
            new ProjectSupplierLegalDocumentRejectInputPort(supplierLegalDocumentId,
                loggedUserId);
        await this._mediator.Send(inputPort);
        // Rejection answers with the shared updated message, the same text as approval, so the
        // response alone does not show which change ran.
        return GenericMessagePresenter.UpdatedMessage;
    }
}
