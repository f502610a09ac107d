/*
 * Returns an employee looked up by user id for GET api/EmployeeSimpleSelectByUserId/{userId},
 * sending the id with a new presenter and returning the presenter's Content.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;
using UseCasesDTOs._Common;
using Presenters.EmployeePresenters;

namespace Controllers.EmployeeControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeSimpleSelectByUserIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeSimpleSelectByUserIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        /// <summary>
        /// The key here is a user id rather than an employee id; for example, GET
        /// api/EmployeeSimpleSelectByUserId/9 sends 9 as userId.
        /// </summary>
        [HttpGet("{userId:int}")]
        public async Task<EmployeeForManHoursListItem> Get(int userId)
        {
            var presenter = new EmployeeSimpleSelectPresenter();
            // EmployeeByUserIdInputPort is the only difference from the by-id endpoint.
            await _mediator.Send(new EmployeeByUserIdInputPort(userId,presenter));
            return presenter.Content;
        }

    }
}
