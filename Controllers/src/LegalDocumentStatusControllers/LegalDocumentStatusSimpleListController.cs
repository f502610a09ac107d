/*
 * Serves GET api/LegalDocumentStatusSimpleList. It sends a LegalDocumentStatusSimpleListInputPort
 * holding a new presenter and returns the LegalDocumentStatusSimpleListItem list the handler
 * stores in presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.LegalDocumentStatusPresenters;
using UseCases.LegalDocumentStatusUseCases.Requests;
using UseCasesDTOs.LegalDocumentStatus;

namespace Controllers.LegalDocumentStatusControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class LegalDocumentStatusSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LegalDocumentStatusSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<LegalDocumentStatusSimpleListItem>> Get()
        {
            // A presenter built per call keeps this request's list apart from others. It is read
            // only after Send completes, and the ! lets an unset Content come back as null.
            var presenter = new LegalDocumentStatusSimpleListPresenter();
            await _mediator.Send(new LegalDocumentStatusSimpleListInputPort(presenter));
            return presenter.Content!;
        }
    }
}
