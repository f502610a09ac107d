/*
 * Lists IVA rates for simple selection. Only rates whose status is Active are fetched and passed
 * to the request's output port, and any failure becomes a GeneralException carrying the inner
 * message.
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
	public class IVARateSimpleListInteractor : AsyncRequestHandler<IVARateSimpleListInputPort>
	{
		private readonly ITelnelorReadRepository _repository;

		public IVARateSimpleListInteractor(ITelnelorReadRepository repository)
		{
			_repository = repository;
		}
		protected override async Task Handle(IVARateSimpleListInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// Strict equality with Active drops Deleted rates and every other non-Active
				// status, which makes this filter narrower than the advanced list's.
				var collection = await _repository.Search<IVARate>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active, Array.Empty<IncludeSpecificationBase<IVARate>>());

				request.OutputPort.Handle(collection);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al obtener el listado de tazas de impuesto IVA.", ex.Message);
			}
		}
	}
}
