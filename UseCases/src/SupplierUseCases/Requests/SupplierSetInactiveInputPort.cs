using MediatR;

namespace UseCases.SupplierUseCases.Requests;
/// <summary>
/// Carries no output port, so deactivation reports no result back.
/// </summary>
public record SupplierSetInactiveInputPort(int SupplierId, int LoggedUserId) : IRequest;
