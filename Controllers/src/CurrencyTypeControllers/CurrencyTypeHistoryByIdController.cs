/*
 * Handles GET api/CurrencyTypeHistoryById/{currencyTypeHistId}: a history presenter and the id
 * travel in an input port through MediatR. The presenter's Content, typed as
 * CurrencyTypeSelectData and possibly null, is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CurrencyTypePresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeHistoryByIdController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{currencyTypeHistId:int}")]
    public async Task<CurrencyTypeSelectData?> Get(int currencyTypeHistId)
    {
        var presenter = new CurrencyTypeHistorySelectPresenter();
        var inputPort = new CurrencyTypeHistoryByIdInputPort(currencyTypeHistId, presenter);
        await _mediator.Send(inputPort);
        return presenter.Content;
    }
}
