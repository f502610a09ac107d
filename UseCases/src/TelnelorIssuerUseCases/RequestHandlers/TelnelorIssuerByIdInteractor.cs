using System.Linq.Expressions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace UseCases.TelnelorIssuerUseCases.RequestHandlers
{
    public class TelnelorIssuerByIdInteractor : AsyncRequestHandler<TelnelorIssuerByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public TelnelorIssuerByIdInteractor(ITelnelorReadRepository repository) => _repository = repository;
        protected override async Task Handle(TelnelorIssuerByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Matching on the id and on a status other than Deleted makes a soft-deleted
                // record count as missing.
                var issuer = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer>(
                specification: (Expression<Func<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer, bool>>)(t => t.Id == request.TelnelorIssuerId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted)
                );
                if (issuer == null)
                {
                    // This exception is caught below and rewrapped, so callers see the generic
                    // selection error with "El registro no existe" as its detail.
                    throw new GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(issuer);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al seleccionar el registro", e.Message);
            }
        }
    }
}
