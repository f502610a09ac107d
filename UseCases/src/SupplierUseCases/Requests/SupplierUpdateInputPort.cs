using MediatR;
using UseCasesDTOs.Supplier;

namespace UseCases.SupplierUseCases.Requests;
/// <summary>
/// The signed-in user's id travels beside the update data; nothing is handed back.
/// </summary>
public record SupplierUpdateInputPort(SupplierUpdateData Supplier, int LoggedUserId) : IRequest;
