/*
 * Records a new supplier evaluation after checking that the logged user and the supplier exist and
 * are not Inactive. The entity is built from the request scores and written through the
 * repository, then committed by the unit of work. A created event naming the user's employee goes
 * to the mediator, and the entity goes to the request's output port.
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
	public class SupplierEvaluationCreateInteractor : AsyncRequestHandler<SupplierEvaluationCreateInputPort>
	{
		private readonly ITelnelorRepository _repository;
		private readonly IUnitOfWork _unitOfWork;
		private readonly IMediator _mediator;
		public SupplierEvaluationCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
		{
			_repository = repository;
			_unitOfWork = unitOfWork;
			_mediator = mediator;
		}

		protected override async Task Handle(SupplierEvaluationCreateInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// Employee is loaded with the user because its FullName goes into the created
				// event.
				var loggedUser = await _repository.SingleOrDefault<User>(
					p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Inactive,
					new IncludeSpecificationBase<User>(x => x.Employee)
					);

				if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

				Supplier? supplier = await _repository.SingleOrDefault<Supplier>(
					t => t.Id == request.SupplierEvaluation.SupplierId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Inactive); 

				if (supplier == null) throw new GeneralException("El proveedor no es válido");

				// Only the date part of ProjectClosedDate is kept (15:30 becomes midnight of that
				// day; null stays null), and EvaluationDate is the server's local time.
				SupplierEvaluation evaluation = new SupplierEvaluation
				{
					ProjectName = request.SupplierEvaluation.ProjectName,
					Supplier = supplier,
					ProjectClosedDate = request.SupplierEvaluation.ProjectClosedDate?.Date,
					Location = request.SupplierEvaluation.Location,
					Availability = request.SupplierEvaluation.Availability,
					DeliverTime = request.SupplierEvaluation.DeliverTime,
					FinancialEvaluation = request.SupplierEvaluation.FinancialEvaluation,
					Flexibility = request.SupplierEvaluation.Flexibility,
					PolicyCompliance = request.SupplierEvaluation.PolicyCompliance,
					Price = request.SupplierEvaluation.Price,
					Quality = request.SupplierEvaluation.Quality,
					EvaluationDate = DateTime.Now
				};

				await _repository.Create<SupplierEvaluation>(evaluation);
				// Committing before publishing means event handlers and the output port see a
				// stored evaluation.
				await _unitOfWork.SaveChangesAsync();
				await _mediator.Publish<SupplierEvaluationCreatedEvent>(new SupplierEvaluationCreatedEvent(evaluation, loggedUser.Employee.FullName), cancellationToken);
				request.OutputPort.Handle(evaluation);
			}
			catch (Exception ex)
			{
				// Every exception, including the validation ones above, is rewrapped so that only
				// its message is carried.
				throw new GeneralException("Error al registrar una evaluación del provedor", ex.Message);
			}

		}
	}
}
