/*
 * Serves GET api/SupplierLegalDocumentFileAdvancedList?supplierLegalDocumentId=…, returning the
 * file entries that a MediatR request writes into a presenter made for this call.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierLegalDocumentFilePresenters;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Controllers.ProjectSupplierLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierLegalDocumentFileAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierLegalDocumentFileAdvancedListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpGet]
    public async Task<List<SupplierLegalDocumentFileDto>?> Get(
        int supplierLegalDocumentId)
    {
        var presenter = new SupplierLegalDocumentFileAdvancedListPresenter();
        var inputPort = new SupplierLegalDocumentFileAdvancedListInputPort(
            supplierLegalDocumentId,
            presenter);
        await this._mediator.Send(inputPort);
        // Content is read after the awaited Send and may be null, as the return type allows.
        return presenter.Content;
    }
}
