/*
 * MediatR request for one evaluation by id; because it declares no response type, the result is
 * delivered through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierEvaluationUseCases.Requests;

public record SupplierEvaluationByIdInputPort
(
    int SupplierEvaluationId,
    IOutputPort<SupplierEvaluation> OutputPort
) : IRequest;
