/*
 * MediatR notification records, each pairing a SupplierEvaluation with the name of the user who
 * created, updated or deleted it, for any matching INotificationHandler to receive.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierEvaluationUseCases.Notifications
{
    // Common suffixed events: Created, Updated, Deleted
    public record SupplierEvaluationCreatedEvent(SupplierEvaluation SupplierEvaluation, string CreatedBy) : INotification;
    public record SupplierEvaluationUpdatedEvent(SupplierEvaluation SupplierEvaluation, string UpdatedBy) : INotification;
    /// <summary>
    /// Like the other records, equality compares both members by value, not by instance.
    /// </summary>
    public record SupplierEvaluationDeletedEvent(SupplierEvaluation SupplierEvaluation, string DeletedBy) : INotification;
}
