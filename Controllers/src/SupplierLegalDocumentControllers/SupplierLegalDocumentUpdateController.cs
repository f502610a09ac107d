/*
 * Sends a supplier legal document update through MediatR for PUT api/SupplierLegalDocumentUpdate
 * and answers with the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs.SupplierLegalDocument;

namespace Controllers.SupplierLegalDocumentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SupplierLegalDocumentUpdateController: ControllerBase
    {
        private readonly IMediator _mediator;

        public SupplierLegalDocumentUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody]SupplierLegalDocumentUpdateData updateData, int loggedUserId)
        {

            // updateData binds from the JSON body and loggedUserId from the query string; the
            // message is returned only when Send finishes without throwing.
            await _mediator.Send(new SupplierLegalDocumentUpdateInputPort(updateData, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
