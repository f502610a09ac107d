using MediatR;
using UseCasesDTOs.TelnelorIssuer;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    /// <summary>
    /// Uses TelnelorIssuerUpdateData rather than the create DTO, plus the acting user's id.
    /// </summary>
    public record TelnelorIssuerUpdateInputPort(TelnelorIssuerUpdateData TelnelorIssuer, int LoggedUserId) : IRequest;
}
