/*
 * Looks up one non-deleted client by Id, together with its non-deleted businesses, and passes the
 * client to the request's output port instead of returning it. A missing client raises
 * GeneralException, which the catch rewraps with the generic selection message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.RequestHandlers {
    public class ClientSelectByIdInteractor : AsyncRequestHandler<ClientSelectByIdInputPort> {
        private readonly ITelnelorReadRepository _repository;

        public ClientSelectByIdInteractor(ITelnelorReadRepository repository) {
            _repository = repository;
        }

        protected override async Task Handle(ClientSelectByIdInputPort request, CancellationToken cancellationToken) {
            try {
                // Both include specifications filter ClientBusinesses the same way and differ only
                // in their ThenInclude. Together they load each remaining business with both its
                // ClientType and its ClientIndustry.
                var entity = await _repository.SingleOrDefault<Client>(
                    t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<Client> {
                        Include = c => c.ClientBusinesses.Where(cb => cb.EntityStatus != BELROREN.Domain.Enums.ClientStatusEnum.Deleted),
                        ThenIncludes = { c => (c as ClientBusiness).ClientType }
                    },
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<Client> {
                        Include = c => c.ClientBusinesses.Where(cb => cb.EntityStatus != BELROREN.Domain.Enums.ClientStatusEnum.Deleted),
                        ThenIncludes = { c => (c as ClientBusiness).ClientIndustry }
                    }
                    );
                if (entity == null) {
                    throw new GeneralException("El registro no existe");
                }
                // Handle itself returns nothing, so the caller reads the result from the
                // OutputPort the request carried.
                request.OutputPort.Handle(entity);
            } catch (Exception ex) {
                throw new GeneralException("Error al seleccionar el cliente", ex.Message);
            }
        }
    }
}
