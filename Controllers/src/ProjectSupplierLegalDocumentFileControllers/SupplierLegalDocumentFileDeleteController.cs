/*
 * Serves DELETE api/SupplierLegalDocumentFileDelete by sending the file id and the acting user
 * through MediatR, then replying with a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace Controllers.ProjectSupplierLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierLegalDocumentFileDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierLegalDocumentFileDeleteController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// Unlike the other delete actions, this template has no id, so supplierLegalDocumentFileId is
    /// read from the query string.
    /// </summary>
    [HttpDelete]
    public async Task<string> Delete(int supplierLegalDocumentFileId,
        int loggedUserId)
    {
        var inputPort = new SupplierLegalDocumentFileDeleteInputPort(
            supplierLegalDocumentFileId,
            loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
