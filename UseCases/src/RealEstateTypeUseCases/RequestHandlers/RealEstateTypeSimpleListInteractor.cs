/*
 * Fetches the active real estate types from the read repository and hands them to the request's
 * own output port, since the handler itself returns no value. An error in the search or in the
 * output port call is rethrown as a GeneralException that carries a fixed description and the
 * original message.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.RealEstateTypeUseCases.Requests;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.RealEstateTypeUseCases.RequestHandlers
{
    public class RealEstateTypeSimpleListInteractor : AsyncRequestHandler<RealEstateTypeSimpleListInputPort>
    {
        #region Attributes

        private readonly ITelnelorReadRepository _repository;

        #endregion

        #region Constructors

        public RealEstateTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        #endregion

        #region Methods

        protected async override Task Handle(RealEstateTypeSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The predicate keeps only types whose Status is Active.
                var realEstateTypes = await _repository.Search<RealEstateType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(realEstateTypes);
            }
            catch (Exception ex)
            {
                // Only ex.Message is passed on, not the exception object.
                throw new GeneralException("Error al listar tipos de Real Estate", ex.Message);
            }
        }

        #endregion
    }
}
