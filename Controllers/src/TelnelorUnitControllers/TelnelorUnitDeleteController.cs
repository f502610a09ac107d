/*
 * Handles DELETE api/TelnelorUnitDelete/{id}, forwarding the route id and the query value
 * loggedUserId as one delete request, then returning a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.TelnelorUnitUseCases.Requests;
using Presenters._CommonPresenters;

namespace Controllers.TelnelorUnitControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint means only numeric ids route here; api/TelnelorUnitDelete/abc does
        /// not match.
        /// </summary>
        [HttpDelete("{id:int}")]
        public async Task<string> Delete(int id, int loggedUserId)
        {
            await _mediator.Send(new TelnelorUnitDeleteInputPort(id, loggedUserId));

            // Returned after Send completes.
            return GenericMessagePresenter.DeletedMessage;
        }

    }
}
