/*
 * Serves GET api/EmployeeComputerSupplyLogAdvancedList for one employee, sending the employeeId
 * with a new presenter through MediatR and returning the list the presenter holds afterwards.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;
using UseCasesDTOs.EmployeeComputerSupplyLog;
using Presenters.EmployeeComputerSupplyLogPresenters;

namespace Controllers.EmployeeComputerSupplyLogControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeComputerSupplyLogAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeComputerSupplyLogAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        /// <summary>
        /// HttpGet has no template, so employeeId binds from the query string under ApiController;
        /// for example, GET api/EmployeeComputerSupplyLogAdvancedList?employeeId=5 passes 5.
        /// </summary>
        [HttpGet]
        public async Task<List<EmployeeComputerSupplyLogListItem>> Get(int employeeId)
        {
            var presenter = new EmployeeComputerSupplyLogAdvancedListPresenter();
            // The employee id and the presenter travel in the same request, so whatever handles it
            // gets both the filter and the place to store the result.
            await _mediator.Send(new EmployeeComputerSupplyLogAdvancedListInputPort(employeeId,presenter));
            return presenter.Content;
        }

    }
}
