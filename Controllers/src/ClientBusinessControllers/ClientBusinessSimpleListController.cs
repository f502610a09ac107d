using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Presenters.ClientBusinessPresenters;
using UseCasesDTOs.ClientBusiness;
using MediatR;
using UseCases.ClientBusinessUseCases.Requests;

namespace Controllers.ClientBusinessControllers;


[Route("api/[controller]")]
[ApiController]
public class ClientBusinessSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;
  
    public ClientBusinessSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }
  
    [HttpGet]
    public async Task<List<ClientBusinessSimpleListItem>> Get()
    {
        /*
            Muita atenção aqui: Para configurar o uso de um presenter, faremos seguinte sequencia:
            Criamos uma instancia de Presenter.
            Passamos esta instancia de presenter, através da chamada de um construtor, para InputPort.
            Fazer requisição Mediator a InputPort, passando, pelo construtor desta InputPort, o InputPortCriado com o presenter
            retornar o conteúdo de Presenter no corpo do método Controler.
        */
            var presenter = new ClientBusSimpleListPresenter();
            await _mediator.Send(new ClientBusinessSimpleListInputPort(presenter));
            return presenter.Content; 
    }
}
