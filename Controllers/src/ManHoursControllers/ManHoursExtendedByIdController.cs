/*
 * Serves GET api/ManHoursExtendedById/{manHoursId}. It reuses ManHoursByIdInputPort with a
 * ManHoursExtendedSelectPresenter, so the same lookup comes back in the extended select shape.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursExtendedByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursExtendedByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{manHoursId:int}")]
        public async Task<ManHoursExtendedSelectData> Get(int manHoursId)
        {
            var presenter = new ManHoursExtendedSelectPresenter();
            // Content is read after the await; the presenter, not the request type, decides the
            // response type.
            await _mediator.Send(new ManHoursByIdInputPort(manHoursId, presenter));
            return presenter.Content;
        }
    }
}
