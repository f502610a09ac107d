/*
 * MediatR request with no response, pairing a payment id with the logged-in user's id, shaped like
 * the cancel request.
 */
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentDeleteInputPort(int SupplierPaymentId, int LoggedUserId) : IRequest;
