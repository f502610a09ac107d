/*
 * Lists the legal documents of one supplier for GET
 * api/SupplierLegalDocumentSimpleList?supplierId=N, sending the id with a fresh presenter through
 * MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierLegalDocumentPresenters;
using UseCases.SupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.SupplierLegalDocument;

namespace Controllers.SupplierLegalDocumentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SupplierLegalDocumentSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public SupplierLegalDocumentSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<SupplierLegalDocumentSimpleListItem>> Get(int supplierId)
        {
            // A new presenter per call keeps concurrent requests from sharing results; its Content
            // is returned only after Send has completed.
            var presenter = new SupplierLegalDocumentSimpleListPresenter();
            await _mediator.Send(new SupplierLegalDocumentSimpleListInputPort(supplierId, presenter));
            return presenter.Content;
        }
    }
}
