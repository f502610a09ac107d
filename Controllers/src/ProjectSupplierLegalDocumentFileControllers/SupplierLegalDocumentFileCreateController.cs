/*
 * Serves POST api/SupplierLegalDocumentFileCreate by wrapping the JSON file data, the owning
 * document id and the acting user's id in one MediatR request.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierLegalDocumentFileCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierLegalDocumentFileCreateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(
        [FromBody] SupplierLegalDocumentFileDto documentFile,
        int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort = new SupplierLegalDocumentFileCreateInputPort(
            documentFile,
            supplierLegalDocumentId,
            loggedUserId);
        await this._mediator.Send(inputPort);
        // This is returned only after Send completes, and the reply is the shared created text,
        // not the stored file.
        return GenericMessagePresenter.CreatedMessage;
    }
}
