/*
 * Sends a create request for a supplier legal document through MediatR for POST
 * api/SupplierLegalDocumentCreate and returns the dictionary the presenter holds once Send
 * finishes.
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
    public class SupplierLegalDocumentCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public SupplierLegalDocumentCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>?> Create([FromBody]SupplierLegalDocumentCreateData createData, int loggedUserId)
        {

            // The reply is the presenter's Content rather than a fixed message, and its type
            // allows null. createData is read explicitly from the JSON body, while loggedUserId
            // comes from the query string.
            var presenter = new SupplierLegalDocumentCreatePresenter();
            await _mediator.Send(new SupplierLegalDocumentCreateInputPort(createData, loggedUserId, presenter));
            return presenter.Content;
        }
    }
}
