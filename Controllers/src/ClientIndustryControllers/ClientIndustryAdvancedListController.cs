/*
 * Serves the advanced list of client industries on GET api/ClientIndustryAdvancedList. The path is
 * the class name without its Controller suffix.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientIndustryPresenters;
using UseCases.ClientIndustryUseCases.Requests;
using UseCasesDTOs.ClientIndustry;

namespace Controllers.ClientIndustryControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientIndustryAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustryAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientIndustryAdvancedListItem>> Get()
        {
            // The presenter travels inside the input port. After the awaited Send, its Content is
            // the only value returned.
            ClientIndustryAdvancedListPresenter presenter = new ClientIndustryAdvancedListPresenter();
            await _mediator.Send(new ClientIndustryAdvancedListInputPort(presenter));

            return presenter.Content;
        }
    }
}
