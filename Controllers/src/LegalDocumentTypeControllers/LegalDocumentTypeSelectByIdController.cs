/*
 * Serves GET api/LegalDocumentTypeSelectById/{id}. It forwards the id and a new presenter in a
 * LegalDocumentTypeSelectByIdInputPort and returns the LegalDocumentTypeSelect the handler writes
 * into it.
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
    public class LegalDocumentTypeSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LegalDocumentTypeSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Non-numeric ids fail the int constraint and get a 404 without reaching the handler.
        /// Integers such as 0 or -1 are forwarded as given.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<LegalDocumentTypeSelect> Get(int id)
        {
            var presenter = new LegalDocumentTypeSelectPresenter();
            await _mediator.Send(new LegalDocumentTypeSelectByIdInputPort(id, presenter));
            return presenter.Content!;
        }
    }
}
