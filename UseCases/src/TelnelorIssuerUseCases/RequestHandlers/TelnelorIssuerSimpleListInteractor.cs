/*
 * Lists every issuer whose status is Active and passes the results to the request's output port
 * instead of returning them, since this handler produces no value.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace UseCases.TelnelorIssuerUseCases.RequestHandlers
{
    public class TelnelorIssuerSimpleListInteractor : AsyncRequestHandler<TelnelorIssuerSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public TelnelorIssuerSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(TelnelorIssuerSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var results = await _repository.Search<TelnelorIssuer>(t => t.Status == GeneralStatusEnum.Active);

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // Any repository failure is rethrown as a general listing error carrying the
                // original message as its detail.
                throw new GeneralException("Error al listar emisores", ex.Message);
            }

        }

    }
}
