/*
 * MediatR request with no response, carrying the payment id plus the logged-in user's id.
 */
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentCancelInputPort(int SupplierPaymentId , int LoggedUserId) : IRequest;
