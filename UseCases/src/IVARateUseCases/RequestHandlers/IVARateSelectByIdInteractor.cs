/*
 * Fetches one IVA rate by Id, ignoring Deleted records, and sends it to the request's output port.
 * A missing record and any repository or output-port error both surface as a GeneralException.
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
	public class IVARateSelectByIdInteractor : AsyncRequestHandler<IVARateSelectByIdInputPort>
	{
		private readonly ITelnelorReadRepository _repository;

		public IVARateSelectByIdInteractor(ITelnelorReadRepository repository)
		{
			_repository = repository;
		}
		protected override async Task Handle(IVARateSelectByIdInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				var register = await _repository.SingleOrDefault<IVARate>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, Array.Empty<IncludeSpecificationBase<IVARate>>());

				if (register is null)
				{
					// This throw sits inside the try, so the catch below rewraps it. The caller
					// gets the outer message, with "El registro no existe" passed as its second
					// argument.
					throw new GeneralException("El registro no existe");
				}

				request.OutputPort.Handle(register);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al seleccionar la tasa de IVA", ex.Message);
			}
		}
	}
}
