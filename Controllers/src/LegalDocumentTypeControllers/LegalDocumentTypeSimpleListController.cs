/*
 * Serves GET api/LegalDocumentTypeSimpleList. It sends a LegalDocumentTypeSimpleListInputPort
 * carrying a new presenter and returns the LegalDocumentTypeSimpleListItem list the handler leaves
 * in presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.LegalDocumentTypePresenters;
using UseCases.LegalDocumentTypeUseCases.Requests;
using UseCasesDTOs.LegalDocumentType;

namespace Controllers.LegalDocumentTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class LegalDocumentTypeSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LegalDocumentTypeSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<LegalDocumentTypeSimpleListItem>> Get()
        {
            // The per-call presenter means no state is shared between requests. The value read
            // after Send is whatever the handler assigned, or null if it assigned nothing.
            var presenter = new LegalDocumentTypeSimpleListPresenter();
            await _mediator.Send(new LegalDocumentTypeSimpleListInputPort(presenter));
            return presenter.Content!;
        }
    }
}
