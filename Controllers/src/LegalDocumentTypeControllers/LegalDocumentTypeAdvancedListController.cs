/*
 * Serves GET api/LegalDocumentTypeAdvancedList. It sends a LegalDocumentTypeAdvancedListInputPort
 * with a fresh presenter through MediatR and returns the advanced list items the handler places in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.LegalDocumentTypePresenters;
using UseCases.LegalDocumentTypeUseCases.Requests;

namespace Controllers.LegalDocumentTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class LegalDocumentTypeAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public LegalDocumentTypeAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<UseCasesDTOs.LegalDocumentType.LegalDocumentTypeAdvancedListItem>> Get()
    {
        var presenter = new LegalDocumentTypeAdvancedListPresenter();
        
        await _mediator.Send(new LegalDocumentTypeAdvancedListInputPort(presenter));
        
        // Content is read only after the awaited Send. The ! does not guard against null, so an
        // unset result is returned as null.
        return presenter.Content!;
    }
}
