/*
 * MediatR request keyed by a supplier payment id; because IRequest returns nothing, the
 * ProjectSupplierPayment result travels through the output port.
 */
using UseCases._Common.Ports;
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentByIdInputPort(int SupplierPaymentId, IOutputPort<ProjectSupplierPayment> OutputPort) : IRequest;
