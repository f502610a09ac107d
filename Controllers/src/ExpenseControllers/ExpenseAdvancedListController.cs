/*
 * Serves GET api/ExpenseAdvancedList. It sends an ExpenseAdvancedListInputPort that carries a
 * fresh presenter through MediatR, then returns the list that the handler leaves in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ExpensePresenters;
using UseCases.ExpenseUseCases.Requests;

namespace Controllers.ExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ExpenseAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ExpenseAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<UseCasesDTOs.Expense.ExpenseAdvancedListItem>> Get()
    {
        var presenter = new ExpenseAdvancedListPresenter();
        
        await _mediator.Send(new ExpenseAdvancedListInputPort(presenter));
        
        // The ! only silences the nullable warning, so if the handler never sets Content the
        // response body is null.
        return presenter.Content!;
    }
}
