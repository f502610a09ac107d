/*
 * Turns a SupplierEvaluationCreatedEvent into one LogEvent of type Created for the
 * SupplierEvaluation entity type and saves it through IEventLogService. The summary appends the
 * supplier's name, so the event's evaluation must carry its Supplier, or reading Name throws.
 * RegisteredBy takes the event's CreatedBy unchanged.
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
	/// Writes an audit log entry for a newly created evaluation, with the full record serialized as
	/// JSON.
	/// </summary>
	public class SupplierEvaluationCreateLogEvenHandler : INotificationHandler<SupplierEvaluationCreatedEvent>
	{
		/// <summary>
		/// Event log service that receives the finished entry; injected and never replaced.
		/// </summary>
		private readonly IEventLogService _logService;
		public SupplierEvaluationCreateLogEvenHandler(IEventLogService logService)
		{
			_logService = logService;
		}

		public async Task Handle(SupplierEvaluationCreatedEvent notification, CancellationToken cancellationToken)
		{
			// The payload is the whole evaluation serialized with default System.Text.Json
			// options, so it includes whatever navigations the publisher left set on the object.
			LogEvent eventLog = new LogEvent()
			{
				EntityId = notification.SupplierEvaluation.Id,
				EntityType = EntityTypeEnum.SupplierEvaluation,
				EventType = EventTypeEnum.Created,
				EventSummary = "Se ha registrado una evaluación del proveedor " + notification.SupplierEvaluation.Supplier!.Name,
				PayloadJson = JsonSerializer.Serialize(notification.SupplierEvaluation),
				RegisteredBy = notification.CreatedBy
			};

			// The handler completes only after Save's task completes.
			await _logService.Save(eventLog);
		}
	}
}
