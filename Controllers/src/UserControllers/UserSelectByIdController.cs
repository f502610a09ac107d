/*
 * Fetches one user for GET api/UserSelectById/{id}. It passes the id and a new presenter through
 * MediatR and returns the presenter's Content once Send finishes.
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
    public class UserSelectByIdController: ControllerBase
    {
        private readonly IMediator _mediator;
        
        public UserSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        /// <summary>
        /// The int constraint rejects non-numeric ids before the action runs, so id is always a
        /// parsed integer here.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<UserSelect> Get(int id)
        {
            var presenter = new UserSelectPresenter();
            var input = new UserSelectByIdInputPort(id, presenter);
            await _mediator.Send(input);
            return presenter.Content;
        }
    }
}
