/*
 * Serves GET api/LegalDocumentStatusAdvancedList. It sends a
 * LegalDocumentStatusAdvancedListInputPort with a fresh presenter through MediatR and returns the
 * advanced list items the handler leaves in presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.LegalDocumentStatusPresenters;
using UseCases.LegalDocumentStatusUseCases.Requests;

namespace Controllers.LegalDocumentStatusControllers;

[Route("api/[controller]")]
[ApiController]
public class LegalDocumentStatusAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public LegalDocumentStatusAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<UseCasesDTOs.LegalDocumentStatus.LegalDocumentStatusAdvancedListItem>> Get()
    {
        var presenter = new LegalDocumentStatusAdvancedListPresenter();
        
        await _mediator.Send(new LegalDocumentStatusAdvancedListInputPort(presenter));
        
        // The ! only suppresses the nullable warning. If the handler never assigns Content, the
        // client receives null rather than an empty list.
        return presenter.Content!;
    }
}
