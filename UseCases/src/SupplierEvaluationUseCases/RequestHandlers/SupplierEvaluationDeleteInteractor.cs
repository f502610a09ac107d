/*
 * Deletes a supplier evaluation by id once it exists and the logged user is active. It commits
 * through the unit of work and publishes a deleted event with the removed evaluation and the
 * user's employee name. The evaluation is checked before the user, so when both are invalid the
 * missing-record message wins.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierEvaluationUseCases.Notifications;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.RequestHandlers
{
	public class SupplierEvaluationDeleteInteractor : AsyncRequestHandler<SupplierEvaluationDeleteInputPort>
	{
		private readonly ITelnelorRepository _repository;
		private readonly IUnitOfWork _unitOfWork;
		private readonly IMediator _mediator;
		public SupplierEvaluationDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
		{
			_repository = repository;
			_unitOfWork = unitOfWork;
			_mediator = mediator;
		}

		protected override async Task Handle(SupplierEvaluationDeleteInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// Supplier is loaded with it so the deleted event still carries the supplier after
				// the row is removed.
				var evaluation = await _repository.SingleOrDefault<SupplierEvaluation>(
					e => e.Id == request.SupplierEvaluationId,
					new IncludeSpecificationBase<SupplierEvaluation>(e => e.Supplier)
					);

				if (evaluation == null) throw new GeneralException("El registro no existe");

				var loggedUser = await _repository.SingleOrDefault<User>(
					p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Inactive,
					new IncludeSpecificationBase<User>(x => x.Employee)
					);

				if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

				// Delete is called without await, and the SaveChangesAsync that follows commits
				// the unit of work before the event is published.
				_repository.Delete<SupplierEvaluation>(evaluation);
				await _unitOfWork.SaveChangesAsync();
				await _mediator.Publish<SupplierEvaluationDeletedEvent>(new SupplierEvaluationDeletedEvent(evaluation, loggedUser.Employee.FullName), cancellationToken);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al eliminar la evaluación del proveedor", ex.Message);
			}

		}
	}
}
