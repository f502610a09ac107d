/*
 * Fetches one supplier legal document for GET
 * api/SupplierLegalDocumentById/{supplierLegalDocumentId}. It passes the id and a new presenter
 * through MediatR and returns the presenter's Content after Send completes.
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
    public class SupplierLegalDocumentByIdController: ControllerBase
    {
        private readonly IMediator _mediator;

        public SupplierLegalDocumentByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The return type is nullable, so a null Content is allowed; ASP.NET Core's default
        /// formatters answer a null result with 204 No Content.
        /// </summary>
        [HttpGet("{supplierLegalDocumentId:int}")]
        public async Task<SupplierLegalDocumentSelectData?> Get(int supplierLegalDocumentId)
        {
            var presenter  = new SupplierLegalDocumentSelectPresenter();
            await _mediator.Send(new SupplierLegalDocumentByIdInputPort(supplierLegalDocumentId, presenter));
            return presenter.Content;
        }
    }
}
