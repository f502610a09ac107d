/*
 * Serves GET api/ProfileAdvancedList. It sends a profile advanced-list request carrying a
 * ProfileAdvancedListPresenter and returns the advanced list items in that presenter once Send
 * completes.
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
    public class ProfileAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ProfileAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ProfileAdvancedListItem>> Get()
        {
            var presenter = new ProfileAdvancedListPresenter();
            // The controller adds no filtering or paging; the list is returned exactly as the
            // presenter holds it.
            await _mediator.Send(new ProfileAdvancedListInputPort(presenter));
            return presenter.Content;
        }
    }
}
