/*
 * Serves PUT api/ProjectSupplierLegalDocumentUpdate by passing the JSON body and the acting user's
 * id to MediatR, then replying with a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentUpdateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// No id appears in the route, and the input port receives only the body data and loggedUserId
    /// from the query string.
    /// </summary>
    [HttpPut]
    public async Task<string> Update(
        [FromBody] ProjectSupplierLegalDocumentUpdateData supplierLegalDocument,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierLegalDocumentUpdateInputPort(
            supplierLegalDocument,
            loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
