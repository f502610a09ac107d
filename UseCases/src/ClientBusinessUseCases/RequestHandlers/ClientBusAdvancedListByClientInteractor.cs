/*
 * Returns the business records of one client whose status is not Inactive, with their client type
 * and industry loaded. The result goes to the request's output port instead of being returned, and
 * any failure is rethrown as a GeneralException that carries only the original message.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers
{
    public class ClientBusAdvancedListByClientInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ClientBusAdvancedListByClientInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected async override Task Handle(ClientBusAdvancedListByClientInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Every status other than Inactive is kept, so Pending and Rejected records are
                // listed too.
                var clientBusinesses = await _repository.Search<ClientBusiness>(t => t.ClientId == request.ClientId && t.EntityStatus != BELROREN.Domain.Enums.ClientStatusEnum.Inactive,
                    new IncludeSpecificationBase<ClientBusiness>(p => p.ClientType),
                    new IncludeSpecificationBase<ClientBusiness>(p => p.ClientIndustry));
                request.OutputPort.Handle(clientBusinesses);
            }
            catch (Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al obtener el listado de razones sociales del cliente", ex.Message);
            }
        }
    }
}
