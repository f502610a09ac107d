/*
 * MediatR request carrying a supplier id; since it declares no response type, the handler delivers
 * the evaluation list through OutputPort.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierEvaluationUseCases.Requests;

public record SupplierEvaluationAdvancedListInputPort
(
    int SupplierId,
    IOutputPort<IEnumerable<SupplierEvaluation>> OutputPort
) : IRequest;
