/*
 * Lists legal document statuses whose own status is Active and hands the collection to the
 * request's output port. Any repository or output-port failure is rewrapped as a GeneralException
 * carrying the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.LegalDocumentStatusUseCases.Requests;

namespace UseCases.LegalDocumentStatusUseCases.RequestHandlers
{
	public class LegalDocumentStatusSimpleListInteractor : AsyncRequestHandler<LegalDocumentStatusSimpleListInputPort>
    {
		private readonly ITelnelorReadRepository _repository;

		public LegalDocumentStatusSimpleListInteractor(ITelnelorReadRepository repository)
		{
			_repository = repository;
		}
		protected override async Task Handle(LegalDocumentStatusSimpleListInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// No include specifications are passed. An empty result is still handed to the
				// output port rather than treated as an error.
				var collection = await _repository.Search<LegalDocumentStatus>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active, Array.Empty<IncludeSpecificationBase<LegalDocumentStatus>>());
				request.OutputPort.Handle(collection);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al obtener listado de status para documentos legales", ex.Message);
			}
		}
	}
}
