/*
 * Handles PATCH api/ManHoursAutomaticAssign. It sends an automatic-assignment request for a period
 * and user through MediatR, then returns a fixed Spanish confirmation.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursAutomaticAssignController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursAutomaticAssignController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(int periodId, int loggedUserId)
        {
            // The literal is returned only if Send completes without throwing, and it reports
            // nothing about how many records were touched.
            await _mediator.Send(new ManHoursAutomaticAssignInputPort(periodId, loggedUserId));
            return "Se ha registrado correctamente las HH a los colaboradores";
        }
    }
}
