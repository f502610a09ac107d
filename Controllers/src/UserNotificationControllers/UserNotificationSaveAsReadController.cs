/*
 * Sends a save-as-read request for one notification of one user through MediatR on POST
 * api/UserNotificationSaveAsRead.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.UserNotificationUseCases.Requests;

namespace Controllers.UserNotificationControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class UserNotificationSaveAsReadController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UserNotificationSaveAsReadController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task SetAsRead(int userId, int notificationId)
        {
            // Both ids come from the query string; the action returns a plain Task, so a
            // successful call answers with no body.
            var input = new UserNotificationSaveAsReadInputPort(userId, notificationId);
            await _mediator.Send(input);
        }
    }
}
