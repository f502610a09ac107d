/*
 * Lists every client whose Status is exactly Active, each with its non-deleted businesses, and
 * passes the collection to the request's output port. This leaves out Inactive clients as well as
 * Deleted ones, unlike the single-client handlers.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.ClientUseCases.RequestHandlers {
    using Requests;

    public class ClientSimpleListInteractor : AsyncRequestHandler<ClientSimpleListInputPort> {
        private readonly ITelnelorReadRepository _repository;

        public ClientSimpleListInteractor(ITelnelorReadRepository repository) {
            _repository = repository;
        }

        protected override async Task Handle(ClientSimpleListInputPort request, CancellationToken cancellationToken) {
            try {
                var entities = await _repository.Search<Client>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active, new BELROREN.Domain.Specifications.IncludeSpecificationBase<Client>(c => c.ClientBusinesses.Where(cb => cb.EntityStatus != BELROREN.Domain.Enums.ClientStatusEnum.Deleted)));
                request.OutputPort.Handle(entities);
            } catch (Exception ex) {
                // Errors from the search or from the output port are rewrapped with this generic
                // listing message.
                throw new GeneralException("Error al obtener el listado de clientes", ex.Message);
            }
        }
    }
}
