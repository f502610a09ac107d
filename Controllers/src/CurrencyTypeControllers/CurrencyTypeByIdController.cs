/*
 * Handles GET api/CurrencyTypeById/{currencyTypeId}, constrained to integers. The id and a fresh
 * presenter go into an input port sent through MediatR, and the presenter's nullable Content is
 * returned afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CurrencyTypePresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeByIdController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{currencyTypeId:int}")]
    public async Task<CurrencyTypeSelectData?> Get(int currencyTypeId)
    {
        var presenter = new CurrencyTypeSelectPresenter();
        var inputPort = new CurrencyTypeByIdInputPort(currencyTypeId, presenter);
        await _mediator.Send(inputPort);
        return presenter.Content;
    }
}
