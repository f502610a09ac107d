/*
 * MediatR request identifying an issuer by TelnelorIssuerId alongside LoggedUserId; it defines no
 * response type.
 */
using MediatR;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    public record TelnelorIssuerDeleteInputPort(int TelnelorIssuerId, int LoggedUserId) : IRequest;
}
