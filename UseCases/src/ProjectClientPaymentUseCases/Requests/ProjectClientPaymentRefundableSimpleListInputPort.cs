/*
 * Request for a project's refundable client payments, narrowed by the given Period, InvoiceId and
 * Section2Id, with the resulting list handed to the output port.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentRefundableSimpleListInputPort(int ProjectId, string Period, int InvoiceId, int Section2Id, IOutputPort<IEnumerable<ProjectClientPayment>> OutputPort) : IRequest;
