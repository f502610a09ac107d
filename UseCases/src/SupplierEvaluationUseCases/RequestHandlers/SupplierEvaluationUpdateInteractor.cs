/*
 * Overwrites the editable fields of an existing supplier evaluation with the request's values,
 * commits them, and publishes an updated event naming the logged user's employee. The evaluation
 * must exist and the user must be active, checked in that order. Any exception, validation ones
 * included, is rewrapped into one GeneralException carrying its message.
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
	public class SupplierEvaluationUpdateInteractor : AsyncRequestHandler<SupplierEvaluationUpdateInputPort>
	{
		private readonly ITelnelorRepository _repository;
		private readonly IUnitOfWork _unitOfWork;
		private readonly IMediator _mediator;
		public SupplierEvaluationUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
		{
			_repository = repository;
			_unitOfWork = unitOfWork;
			_mediator = mediator;
		}

		protected override async Task Handle(SupplierEvaluationUpdateInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// The instance loaded here is the one modified below, and no repository update
				// call is made; only the SaveChangesAsync that follows is used to store the new
				// values.
				var evaluation = await _repository.SingleOrDefault<SupplierEvaluation>(
					e => e.Id == request.SupplierEvaluation.Id,
					new IncludeSpecificationBase<SupplierEvaluation>(e => e.Supplier)
					);

				if (evaluation == null) throw new GeneralException("El registro no existe");

				var loggedUser = await _repository.SingleOrDefault<User>(
					p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Inactive,
					new IncludeSpecificationBase<User>(x => x.Employee)
					);

				if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

				// Supplier and EvaluationDate are not reassigned, so an update keeps the original
				// supplier and evaluation time; ProjectClosedDate again drops its time part and
				// keeps null as null.
				evaluation.ProjectName = request.SupplierEvaluation.ProjectName;
				evaluation.ProjectClosedDate = request.SupplierEvaluation.ProjectClosedDate?.Date; 
				evaluation.Location = request.SupplierEvaluation.Location;
				evaluation.Availability = request.SupplierEvaluation.Availability;
				evaluation.Price = request.SupplierEvaluation.Price;
				evaluation.Quality = request.SupplierEvaluation.Quality;
				evaluation.DeliverTime = request.SupplierEvaluation.DeliverTime;
				evaluation.FinancialEvaluation = request.SupplierEvaluation.FinancialEvaluation;
				evaluation.Flexibility = request.SupplierEvaluation.Flexibility;
				evaluation.PolicyCompliance = request.SupplierEvaluation.PolicyCompliance;

				await _unitOfWork.SaveChangesAsync();
				// The event is published only after the commit succeeds, and it carries the
				// updated evaluation with its Supplier.
				await _mediator.Publish<SupplierEvaluationUpdatedEvent>(new SupplierEvaluationUpdatedEvent(evaluation, loggedUser.Employee.FullName), cancellationToken);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al actualizar la evaluación del proveedor", ex.Message);
			}

		}
	}
}
