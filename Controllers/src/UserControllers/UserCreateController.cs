/*
 * Sends a create request for a user through MediatR for POST api/UserCreate and returns the string
 * the presenter holds afterwards, rather than a fixed message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.UserPresenters;
using UseCases.UserUsesCases.Requests;
using UseCasesDTOs.User;

namespace Controllers.UserControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class UserCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public UserCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        [HttpPost]
        public async Task<string> Create(UserCreateData user, string createdByName)
        {
            var presenter = new UserCreatedPresenter();
            // createdByName comes from the query string and the user data from the JSON body; the
            // request takes createdByName first, then the user, then the presenter.
            var input = new UserCreateInputPort(createdByName, user, presenter);
            await _mediator.Send(input);
            return presenter.Content;
        }
        
    }
}
