/*
 * Serves GET api/ProfileSelectById/{id}. It passes the integer id and a ProfileSelectPresenter to
 * the by-id request and returns the ProfileSelect the presenter holds afterward.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProfilePresenters;
using UseCases.ProfileUseCases.Requests;
using UseCasesDTOs.Profile;

namespace Controllers.ProfileControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ProfileSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ProfileSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The :int constraint means a segment such as /abc does not match this action.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<ProfileSelect> Get(int id)
        {
            var presenter = new ProfileSelectPresenter();
            await _mediator.Send(new ProfileSelectByIdInputPort(id, presenter));
            return presenter.Content;
        }
    }
}
