/*
 * MediatR request pairing the update data with the acting user's id; like the delete request, it
 * has no output port or response type.
 */
using MediatR;
using UseCasesDTOs.SupplierEvaluation;

namespace UseCases.SupplierEvaluationUseCases.Requests;

public record SupplierEvaluationUpdateInputPort
(
    SupplierEvaluationUpdateData SupplierEvaluation,
    int LoggedUserId
) : IRequest;
