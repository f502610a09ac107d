/*
 * Returns the simple user list for GET api/UserSimpleList by sending a request that carries only a
 * fresh presenter through MediatR.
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
    public class UserSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        
        public UserSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        [HttpGet]
        public async Task<List<UserSimpleItem>> Get()
        {
            var presenter = new UserSimpleListPresenter();
            await _mediator.Send(new UserSimpleListInputPort(presenter));
            // Content is read only after Send completes, so it holds whatever the presenter was
            // given during handling.
            return presenter.Content;
        }
    }
}
