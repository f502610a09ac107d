/*
 * Request to change a client payment from the update data, made by the acting user.
 */
using MediatR;
using UseCasesDTOs.ProjectClientPayment;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentUpdateInputPort(ProjectClientPaymentUpdateData ClientPayment, int LoggedUserId) : IRequest;
