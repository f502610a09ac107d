/*
 * Sends a delete request for a supplier legal document through MediatR on DELETE
 * api/SupplierLegalDocumentDelete/{supplierLegalDocumentId} and returns the shared deleted
 * message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace Controllers.SupplierLegalDocumentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SupplierLegalDocumentDeleteController: ControllerBase
    {
        private readonly IMediator _mediator;

        public SupplierLegalDocumentDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{supplierLegalDocumentId:int}")]
        public async Task<string> Delete(int supplierLegalDocumentId, int loggedUserId)
        {
            // The document id comes from the int-constrained route segment and loggedUserId from
            // the query string; any exception from Send propagates instead of the message being
            // returned.
            await _mediator.Send(new SupplierLegalDocumentDeleteInputPort(supplierLegalDocumentId, loggedUserId));
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
