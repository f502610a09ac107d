/*
 * Updates a client industry from a ClientIndustryUpdateData JSON body on PUT and returns the
 * shared updated message.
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
    public class ClientIndustryUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustryUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] ClientIndustryUpdateData clientIndustry, int loggedUserId)
        {
            // The route has no id, so the target record is identified only by what the body and
            // loggedUserId carry.
            await _mediator.Send(new ClientIndustryUpdateInputPort(clientIndustry, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
