/*
 * Serves GET api/ManHoursExtendedAdvancedList?manHoursPeriodId=n. It sends an extended-list
 * request with a ManHoursExtendedListPresenter and returns the extended list items that presenter
 * holds after Send.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursExtendedAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursExtendedAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursExtendedListItem>> Get(int manHoursPeriodId)
        {
            var presenter = new ManHoursExtendedListPresenter();
            // Only the period id is sent; unlike the employee list, no logged user is passed with
            // this request.
            await _mediator.Send(new ManHoursExtendedListInputPort(manHoursPeriodId, presenter));
            return presenter.Content;
        }
    }
}
