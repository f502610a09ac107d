/*
 * Returns one employee benefit for GET api/EmployeeBenefitSelectById/{id} by sending the id with a
 * new presenter through MediatR and returning the presenter's Content afterwards.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeBenefitUseCases.Requests;
using UseCasesDTOs.EmployeeBenefit;
using Presenters.EmployeeBenefitPresenters;

namespace Controllers.EmployeeBenefitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeBenefitSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        /// <summary>
        /// Because of the int constraint, a path such as api/EmployeeBenefitSelectById/x does not
        /// reach this action.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<EmployeeBenefitSelectData> Get(int id)
        {
            var presenter = new EmployeeBenefitSelectPresenter();
            await _mediator.Send(new EmployeeBenefitSelectByIdInputPort(id,presenter));
            // Content is read after the awaited Send, so it reflects what the request's handling
            // stored in the presenter.
            return presenter.Content;
        }

    }
}
