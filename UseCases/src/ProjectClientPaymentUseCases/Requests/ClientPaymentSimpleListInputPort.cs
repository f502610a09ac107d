/*
 * Request for section 1 payment choices: project, Period text, invoice and the line being edited,
 * Section1Id.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ClientPaymentSimpleListInputPort(int ProjectId, string Period, int InvoiceId, int Section1Id, IOutputPort<IEnumerable<ProjectClientPayment>> OutputPort) : IRequest;
