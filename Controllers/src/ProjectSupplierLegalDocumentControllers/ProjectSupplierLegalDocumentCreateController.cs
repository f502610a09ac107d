/*
 * Serves POST api/ProjectSupplierLegalDocumentCreate by wrapping the JSON body and the acting
 * user's id in one MediatR request, then replying with a fixed created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentCreateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(
        [FromBody] ProjectSupplierLegalDocumentCreateData supplierLegalDocument,
        int loggedUserId)
    {
        // Here the data goes before the user id, matching the action's parameter order.
        var inputPort = new ProjectSupplierLegalDocumentCreateInputPort(
            supplierLegalDocument,
            loggedUserId);
        await this._mediator.Send(inputPort);
        // The response carries only the shared created text, not the new document or its id.
        return GenericMessagePresenter.CreatedMessage;
    }
}
