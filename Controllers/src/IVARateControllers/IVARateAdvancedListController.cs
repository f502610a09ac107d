/*
 * Serves GET api/IVARateAdvancedList. It sends an IVARateAdvancedListInputPort holding a new
 * presenter through MediatR and returns the IVARateAdvancedListItem list the handler leaves in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IVARatePresenters;
using UseCases.IVARateUseCases.Requests;

namespace Controllers.IVARateControllers;

[Route("api/[controller]")]
[ApiController]
public class IVARateAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public IVARateAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<UseCasesDTOs.IVARate.IVARateAdvancedListItem>> Get()
    {
        var presenter = new IVARateAdvancedListPresenter();
        
        await _mediator.Send(new IVARateAdvancedListInputPort(presenter));
        
        // Content is read only after the awaited Send completes. The ! does not check for null, so
        // a handler that sets nothing yields a null body.
        return presenter.Content!;
    }
}
