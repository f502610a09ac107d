/*
 * Serves GET api/ProjectSupplierLegalDocumentAdvancedList/{projectSupplierId}, listing the legal
 * documents that a MediatR request writes into a presenter created for each call.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierLegalDocumentPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocumentAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentAdvancedListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// The supplier id is a route segment, so the same action serves each supplier under its own
    /// URL.
    /// </summary>
    [HttpGet("{projectSupplierId:int}")]
    public async Task<List<ProjectSupplierLegalDocumentAdvancedListItem>?> Get(
        int projectSupplierId)
    {
        var presenter = new ProjectSupplierLegalDocumentAdvancedListPresenter();
        var inputPort = new ProjectSupplierLegalDocumentAdvancedListInputPort(
            projectSupplierId,
            presenter);
        await this._mediator.Send(inputPort);
        // Content is read only after the awaited Send, so it holds the handler's result, and null
        // is passed through as the return type allows.
        return presenter.Content;
    }
}
