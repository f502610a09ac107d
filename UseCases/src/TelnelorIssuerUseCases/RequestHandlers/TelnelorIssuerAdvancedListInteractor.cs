using System.Linq.Expressions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace UseCases.TelnelorIssuerUseCases.RequestHandlers
{
    public class TelnelorIssuerAdvancedListInteractor : AsyncRequestHandler<TelnelorIssuerAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public TelnelorIssuerAdvancedListInteractor(ITelnelorReadRepository repository) => _repository = repository;
        protected override async Task Handle(TelnelorIssuerAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Records marked Deleted are filtered out, so soft-deleted issuers never appear in
                // the list; an empty result still goes to the output port.
                var issuer = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer>(
                specification: (Expression<Func<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer, bool>>)(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted)
                );

                request.OutputPort.Handle(issuer);
            }
            catch (Exception e)
            {
                // Any failure, including from the output port, is rethrown as a GeneralException
                // carrying only the inner message, so the original stack trace is lost.
                throw new GeneralException("Error al listar catálogo de emisores", e.Message);
            }
        }
    }
}
