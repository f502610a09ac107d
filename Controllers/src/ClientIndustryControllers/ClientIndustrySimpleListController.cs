/*
 * Returns client industries as GenericCatalog items on GET. This is the shared catalog shape, not
 * the industry-specific item used by the advanced list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientIndustryPresenters;
using UseCases.ClientIndustryUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ClientIndustryControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientIndustrySimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustrySimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // Same flow as the other list endpoints: a fresh presenter, an awaited Send, then
            // Content.
            ClientIndustrySimpleListPresenter presenter = new ClientIndustrySimpleListPresenter();
            await _mediator.Send(new ClientIndustrySimpleListInputPort(presenter));

            return presenter.Content;
        }
    }
}
