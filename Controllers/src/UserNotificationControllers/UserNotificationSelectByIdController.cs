/*
 * Fetches one notification of a user for GET api/UserNotificationSelectById. It passes both ids
 * and a new presenter through MediatR and returns the presenter's Content.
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
    public class UserNotificationSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UserNotificationSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// With no route template, userId and notificationId both bind from the query string, for
        /// example ?userId=3&amp;notificationId=12.
        /// </summary>
        [HttpGet]
        public async Task<UserNotificationSelect> Get(int userId, int notificationId)
        {
            var presenter = new UserNotificationSelectPresenter();
            var input = new UserNotificationSelectByIdInputPort(userId, notificationId, presenter);
            await _mediator.Send(input);
            return presenter.Content;
        }
    }
}
