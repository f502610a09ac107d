/*
 * Lists expense details for a pair of project and expense ids, both taken from the query. The
 * handler fills the presenter, and its content is returned once the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectExpensePresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseDetailAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectExpenseDetailAdvancedListItem>> Get(int projectId, int expenseId)
    {
        ProjectExpenseDetailAdvancedListPresenter presenter = new();

        await _mediator.Send(new ProjectExpenseDetailAdvancedListInputPort(projectId, expenseId, presenter));

        return presenter.Content;
    }
}
