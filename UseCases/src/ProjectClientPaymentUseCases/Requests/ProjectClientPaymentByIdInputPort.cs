/*
 * Request for one client payment by id; the payment found is handed to the output port rather than
 * returned.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentByIdInputPort(int PaymentId, IOutputPort<ProjectClientPayment> OutputPort) : IRequest;
