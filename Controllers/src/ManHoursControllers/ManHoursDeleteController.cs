/*
 * Serves DELETE api/ManHoursDelete/{manHoursId}?loggedUserId=n. It sends a delete request for that
 * record and user and answers with the shared deleted message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{manHoursId:int}")]
        public async Task<string> Delete(int manHoursId, int loggedUserId)
        {
            // The id comes from the route segment and the user id from the query string; if the
            // request throws, the message is skipped.
            await _mediator.Send(new ManHoursDeleteInputPort(manHoursId,loggedUserId));
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
