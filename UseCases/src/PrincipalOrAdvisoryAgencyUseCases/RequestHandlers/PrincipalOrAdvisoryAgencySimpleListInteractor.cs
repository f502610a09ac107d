/*
 * Lists the principal or advisory agencies whose status is Active and passes them to the request's
 * output port; the handler returns nothing itself, so results reach the caller only through that
 * port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.PrincipalOrAdvisoryAgencyUseCases.Requests;

namespace UseCases.PrincipalOrAdvisoryAgencyUseCases.RequestHandlers
{
    public class PrincipalOrAdvisoryAgencySimpleListInteractor : AsyncRequestHandler<PrincipalOrAdvisoryAgencySimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public PrincipalOrAdvisoryAgencySimpleListInteractor
            (
            ITelnelorReadRepository repository
            )
        {
            _repository = repository;
        }

        protected override async Task Handle(PrincipalOrAdvisoryAgencySimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var objects = await _repository.Search<PrincipalOrAdvisoryAgency>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                request.OutputPort.Handle(objects);
            }
            catch (Exception e)
            {
                // Any failure, from the query or from the output port, is rethrown as a
                // GeneralException with a fixed text and the original exception's message.
                throw new GeneralException("Error al listar Principal Or Advisory Agency", e.Message);
            }
        }
    }
}
