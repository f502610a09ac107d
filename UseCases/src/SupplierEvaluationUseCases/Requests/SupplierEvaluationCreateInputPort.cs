/*
 * MediatR request pairing the create data with the acting user's id; with no response type
 * declared, the resulting SupplierEvaluation is delivered through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierEvaluation;

namespace UseCases.SupplierEvaluationUseCases.Requests;

public record SupplierEvaluationCreateInputPort
(
    SupplierEvaluationCreateData SupplierEvaluation,
    int LoggedUserId,
    IOutputPort<SupplierEvaluation> OutputPort
) : IRequest;
