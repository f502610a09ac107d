/*
 * Deletes a client industry on DELETE, sending the route id and the caller's user id through
 * MediatR and returning the shared deleted message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientIndustryUseCases.Requests;

namespace Controllers.ClientIndustryControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientIndustryDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustryDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The :int constraint means a segment such as /abc matches no action. loggedUserId is read
        /// from the query string.
        /// </summary>
        [HttpDelete("{clientIndustryId:int}")]
        public async Task<string> Delete(int clientIndustryId, int loggedUserId)
        {
            await _mediator.Send(new ClientIndustryDeleteInputPort(clientIndustryId, loggedUserId));

            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
