/*
 * Loads every client whose status isn't Deleted and hands the list to the request's output port.
 * The include also carries a filter on ClientBusinesses for entries not marked Deleted. Any
 * failure is rethrown as a GeneralException that carries only the original message.
 */
using BELROREN.Domain.Exceptions;
using MediatR;
using BELROREN.Domain.Interfaces;
using UseCases.ClientUseCases.Requests;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;

namespace UseCases.ClientUseCases.RequestHandlers
{
    public class ClientAdvancedListInteractor : AsyncRequestHandler<ClientAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ClientAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Handing the include a filtered ClientBusinesses expression is the only place
                // deleted business links are screened out.
                List<Client> list = await _repository.Search<Client>(t => t.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<Client>(c => c.ClientBusinesses.Where(cb => cb.EntityStatus != ClientStatusEnum.Deleted)));
                request.OutputPort.Handle(list);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al obtener el listado avanzado de clientes", e.Message);
            }
        }
    }
}
