/*
 * Payment list filter: InvoiceId 0 skips the currency filter, and an empty Period matches any
 * period.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentSimpleListInputPort(int ProjectId, int SupplierId, string Period, int InvoiceId, int InvoiceDetailId, IOutputPort<IEnumerable<ProjectSupplierPayment>> OutputPort) : IRequest;
