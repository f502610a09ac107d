/*
 * MediatR request naming an evaluation id and acting user id, with no output port or response
 * type.
 */
using MediatR;

namespace UseCases.SupplierEvaluationUseCases.Requests;

public record SupplierEvaluationDeleteInputPort
(
    int SupplierEvaluationId,
    int LoggedUserId
) : IRequest;
