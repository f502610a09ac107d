/*
 * Returns the simple notification list of one user for GET
 * api/UserNotificationSimpleListByUser/{userId}, sending the id with a fresh presenter through
 * MediatR.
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
    public class UserNotificationSimpleListByUserController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UserNotificationSimpleListByUserController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{userId:int}")]
        public async Task<List<UserNotificationSimpleListItem>> Get(int userId)
        {
            // A new presenter per call keeps results from separate requests apart; its Content is
            // returned only after Send has completed.
            var presenter = new UserNotificationSimpleListByUserPresenter();
            await _mediator.Send(new UserNotificationSimpleListByUserInputPort(userId, presenter));
            return presenter.Content;
        }
    }
}
