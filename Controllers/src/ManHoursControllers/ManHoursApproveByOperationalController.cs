/*
 * Handles PATCH api/ManHoursApproveByOperational. It sends an operational approval request for the
 * given period and user, then replies with the shared update message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursApproveByOperationalController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursApproveByOperationalController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        /// <summary>
        /// [ApiController] binds periodId and loggedUserId from the query string because neither
        /// appears in the route template.
        /// </summary>
        [HttpPatch]
        public async Task<string> Set(int periodId, int loggedUserId)
        {
            await _mediator.Send(new ManHoursApproveByOperationalInputPort(periodId, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
