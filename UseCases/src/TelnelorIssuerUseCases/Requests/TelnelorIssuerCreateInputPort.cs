/*
 * MediatR request carrying the editable issuer data and LoggedUserId; it defines no response type
 * and no OutputPort.
 */
using MediatR;
using UseCasesDTOs.TelnelorIssuer;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    public record TelnelorIssuerCreateInputPort(TelnelorIssuerCommonEditableData TelnelorIssuer, int LoggedUserId) : IRequest;
}
