/*
 * Creates a client industry from the JSON body on POST. Once the MediatR request completes, it
 * answers with the shared created message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientIndustryUseCases.Requests;
using UseCasesDTOs.ClientIndustry;

namespace Controllers.ClientIndustryControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientIndustryCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustryCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] ClientIndustryCommonData clientIndustry, int loggedUserId)
        {
            // loggedUserId has no route slot, so it binds from the query string. The Send result
            // is ignored, and any exception from the handler propagates out.
            await _mediator.Send(new ClientIndustryCreateInputPort(clientIndustry, loggedUserId));

            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
