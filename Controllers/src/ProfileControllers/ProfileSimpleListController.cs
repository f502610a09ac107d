/*
 * Serves GET api/ProfileSimpleList. It returns the simple profile items that the list request,
 * sent through MediatR, leaves in a ProfileSimpleListPresenter.
 */
using System.Collections.Generic;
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
    public class ProfileSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ProfileSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ProfileSimpleListItem>> Get()
        {
            var presenter = new ProfileSimpleListPresenter();
            // The flow matches the advanced list, but this presenter fixes the item type as
            // ProfileSimpleListItem.
            await _mediator.Send(new ProfileSimpleListInputPort(presenter));
            return presenter.Content;
        }
    }
}
