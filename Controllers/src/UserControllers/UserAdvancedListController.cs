/*
 * Returns the advanced user list for GET api/UserAdvancedList by sending a request that holds only
 * a fresh presenter through MediatR.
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
    public class UserAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        
        public UserAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        [HttpGet]
        public async Task<List<UserAdvancedItem>> Get()
        {
            var presenter = new UserAdvancedListPresenter();
            await _mediator.Send(new UserAdvancedListInputPort(presenter));
            // Content is read after Send completes; the request takes no filter, so every call
            // sends the same request.
            return presenter.Content;
        }
    }
}
