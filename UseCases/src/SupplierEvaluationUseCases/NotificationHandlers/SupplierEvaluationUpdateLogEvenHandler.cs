/*
 * Turns a SupplierEvaluationUpdatedEvent into one LogEvent of type Updated for the
 * SupplierEvaluation entity type and saves it through IEventLogService. The summary appends the
 * supplier's name, so the updated evaluation must have its Supplier set, or reading Name throws.
 * RegisteredBy takes the event's UpdatedBy.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Domain.Services.Interfaces;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases.SupplierEvaluationUseCases.Notifications;

namespace UseCases.SupplierEvaluationUseCases.NotificationHandlers
{
	/// <summary>
	/// Writes an audit log entry after an evaluation has been updated, with the new state as JSON.
	/// </summary>
	public class SupplierEvaluationUpdateLogEvenHandler : INotificationHandler<SupplierEvaluationUpdatedEvent>
	{
		/// <summary>
		/// Event log service that stores the entry; set once by the constructor.
		/// </summary>
		private readonly IEventLogService _logService;
		public SupplierEvaluationUpdateLogEvenHandler(IEventLogService logService)
		{
			_logService = logService;
		}

		public async Task Handle(SupplierEvaluationUpdatedEvent notification, CancellationToken cancellationToken)
		{
			// The payload serializes the evaluation as the event carries it, with default
			// System.Text.Json options.
			LogEvent eventLog = new LogEvent()
			{
				EntityId = notification.SupplierEvaluation.Id,
				EntityType = EntityTypeEnum.SupplierEvaluation,
				EventType = EventTypeEnum.Updated,
				EventSummary = "Se ha actualizado la evaluación del proveedor " + notification.SupplierEvaluation.Supplier.Name,
				PayloadJson = JsonSerializer.Serialize(notification.SupplierEvaluation),
				RegisteredBy = notification.UpdatedBy
			};

			// The handler completes only after Save's task completes.
			await _logService.Save(eventLog);
		}
	}
}
