/*
 * Serves GET api/ExpenseSelectById/{id}. It sends the id with a new presenter in an
 * ExpenseSelectByIdInputPort and returns the ExpenseSelect the handler places in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ExpensePresenters;
using UseCases.ExpenseUseCases.Requests;
using UseCasesDTOs.Expense;

namespace Controllers.ExpenseControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ExpenseSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ExpenseSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint makes a path such as /abc match no route, so it gets a 404 before any
        /// handler runs.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<ExpenseSelect> Get(int id)
        {
            var presenter = new ExpenseSelectPresenter();
            await _mediator.Send(new ExpenseSelectByIdInputPort(id, presenter));
            return presenter.Content!;
        }
    }
}
