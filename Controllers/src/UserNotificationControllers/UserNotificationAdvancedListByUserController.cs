/*
 * Lists one user's notifications for GET api/UserNotificationAdvancedListByUser/{userId}. It sends
 * the user id and a fresh presenter through MediatR and returns the presenter's Content.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.UserNotificationPresenters;
using UseCases.UserNotificationUseCases.Requests;
using UseCasesDTOs.UserNotification;

namespace Controllers.UserNotificationControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class UserNotificationAdvancedListByUserController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UserNotificationAdvancedListByUserController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// userId is taken from the int-constrained route segment, so a non-numeric value matches
        /// no route; the list is read only after Send completes.
        /// </summary>
        [HttpGet("{userId:int}")]
        public async Task<List<UserNotificationAdvancedListItem>> Get(int userId)
        {
            var presenter = new UserNotificationAdvancedListByUserPresenter();
            await _mediator.Send(new UserNotificationAdvancedListByUserInputPort(userId, presenter));
            return presenter.Content;
        }
    }
}
