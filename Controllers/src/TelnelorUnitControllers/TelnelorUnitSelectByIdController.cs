/*
 * Returns one Telnelor unit for GET api/TelnelorUnitSelectById/{id}, sending the id with a new
 * presenter inside a TelnelorUnitByIdInputPort and returning the presenter's Content.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.TelnelorUnitUseCases.Requests;
using UseCasesDTOs.TelnelorUnit;
using Presenters.TelnelorUnitPresenters;

namespace Controllers.TelnelorUnitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        /// <summary>
        /// A non-numeric segment fails the int constraint and never reaches this action.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<TelnelorUnitSelectData> Get(int id)
        {
            var presenter = new TelnelorUnitSelectPresenter();
            await _mediator.Send(new TelnelorUnitByIdInputPort(id,presenter));
            // Read after the awaited Send, so it holds what the request's handling stored in the
            // presenter.
            return presenter.Content;
        }

    }
}
