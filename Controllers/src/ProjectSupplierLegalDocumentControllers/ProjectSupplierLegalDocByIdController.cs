/*
 * Serves GET api/ProjectSupplierLegalDocById/{supplierLegalDocId}, returning one legal document
 * record that a MediatR request writes into its presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierLegalDocumentPresenters;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierLegalDocByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocByIdController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// The int constraint keeps non-numeric ids from reaching this action, because they match no
    /// route.
    /// </summary>
    [HttpGet("{supplierLegalDocId:int}")]
    public async Task<ProjectSupplierLegalDocumentSelect> Get(int supplierLegalDocId)
    {
        var presenter = new ProjectSupplierLegalDocumentSelectPresenter();
        var inputPort = new ProjectSupplierLegalDocByIdInputPort(supplierLegalDocId,
            presenter);
        await this._mediator.Send(inputPort);
        // The null-forgiving operator has no run-time effect, so a null Content still yields a
        // null body.
        return presenter.Content!;
    }
}
