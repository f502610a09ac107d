/*
 * Turns a SupplierEvaluationDeletedEvent into one LogEvent of type Deleted for the
 * SupplierEvaluation entity type and saves it through IEventLogService. The summary appends the
 * supplier's name, so the evaluation in the event must still have its Supplier set, or reading
 * Name throws. RegisteredBy takes the event's DeletedBy.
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
	/// Writes an audit log entry for a deleted evaluation, keeping its last state as the JSON
	/// payload.
	/// </summary>
	public class SupplierEvaluationDeleteLogEventHandler : INotificationHandler<SupplierEvaluationDeletedEvent>
	{
		/// <summary>
		/// Event log service that stores the entry; set once by the constructor.
		/// </summary>
		private readonly IEventLogService _logService;
		public SupplierEvaluationDeleteLogEventHandler(IEventLogService logService)
		{
			_logService = logService;
		}

		public async Task Handle(SupplierEvaluationDeletedEvent notification, CancellationToken cancellationToken)
		{
			// The payload serializes the evaluation as the event carries it, with default
			// System.Text.Json options.
			LogEvent eventLog = new LogEvent()
			{
				EntityId = notification.SupplierEvaluation.Id,
				EntityType = EntityTypeEnum.SupplierEvaluation,
				EventType = EventTypeEnum.Deleted,
				EventSummary = "Se ha eliminado la evaluación del proveedor " + notification.SupplierEvaluation.Supplier.Name,
				PayloadJson = JsonSerializer.Serialize(notification.SupplierEvaluation),
				RegisteredBy = notification.DeletedBy
			};

			// The handler completes only after Save's task completes.
			await _logService.Save(eventLog);
		}
	}
}
