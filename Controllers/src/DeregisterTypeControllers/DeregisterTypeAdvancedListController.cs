/*
 * Serves GET api/DeregisterTypeAdvancedList by sending a request that carries a new presenter
 * through MediatR, then returning the list that presenter holds once the request has been handled.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.DeregisterTypeUseCases.Requests;
using UseCasesDTOs.DeregisterType;
using Presenters.DeregisterTypePresenters;

namespace Controllers.DeregisterTypeControllers
{

    /// <summary>
    /// ASP.NET Core replaces [controller] with the class name minus its Controller suffix, giving
    /// the path api/DeregisterTypeAdvancedList.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class DeregisterTypeAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<DeregisterTypeAdvancedListItem>> Get()
        {
            var presenter = new DeregisterTypeAdvancedListPresenter();
            await _mediator.Send(new DeregisterTypeAdvancedListInputPort(presenter));
            // Content is read only after Send has been awaited, so it holds whatever the handling
            // of the request left in the presenter.
            return presenter.Content;
        }

    }
}
