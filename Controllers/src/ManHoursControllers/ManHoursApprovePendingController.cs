/*
 * Handles PATCH api/ManHoursApprovePending. It sends an approval request keyed only by the logged
 * user, with no period, and returns a fixed Spanish confirmation string.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursApprovePendingController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursApprovePendingController(IMediator mediator)
        {
            _mediator = mediator;
        }
        
        [HttpPatch]
        public async Task<string> Set(int loggedUserId)
        {
            await _mediator.Send(new ManHoursApprovePendingInputPort(loggedUserId));
            // Unlike the other approval endpoints, this one returns its own literal rather than
            // GenericMessagePresenter.UpdatedMessage.
            return "Se han aprobado los registros correctamente";
        }
    }
}
