/*
 * Serves GET api/LegalDocumentStatusSelectById/{id}. It sends the id and a new presenter in a
 * LegalDocumentStatusSelectByIdInputPort and returns the LegalDocumentStatusSelect the handler
 * writes there.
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
    public class LegalDocumentStatusSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LegalDocumentStatusSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint rejects non-numeric segments with a 404 before MediatR is reached.
        /// Any integer, including 0, is passed to the handler unchanged.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<LegalDocumentStatusSelect> Get(int id)
        {
            var presenter = new LegalDocumentStatusSelectPresenter();
            await _mediator.Send(new LegalDocumentStatusSelectByIdInputPort(id, presenter));
            return presenter.Content!;
        }
    }
}
