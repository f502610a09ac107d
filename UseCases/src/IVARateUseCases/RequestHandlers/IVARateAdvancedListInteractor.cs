/*
 * Lists IVA rates for an advanced view. Every rate not marked Deleted is fetched from the read
 * repository and passed to the request's output port, and any failure is rewrapped as a
 * GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.IVARateUseCases.Requests;

namespace UseCases.IVARateUseCases.RequestHandlers
{
	public class IVARateAdvancedListInteractor : AsyncRequestHandler<IVARateAdvancedListInputPort>
	{
		private readonly ITelnelorReadRepository _repository;

		public IVARateAdvancedListInteractor(ITelnelorReadRepository repository)
		{
			_repository = repository;
		}
		protected override async Task Handle(IVARateAdvancedListInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// Unlike the simple list, which keeps only Active rates, this filter includes
				// rates in any status other than Deleted.
				var collection = await _repository.Search<IVARate>(t=> t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, Array.Empty<IncludeSpecificationBase<IVARate>>());
					
				request.OutputPort.Handle(collection);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al obtener el listado de tazas de impuesto IVA.", ex.Message);
			}
		}
	}
}
