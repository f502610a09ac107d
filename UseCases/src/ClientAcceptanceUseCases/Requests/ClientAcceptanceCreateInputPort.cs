/*
 * Request to create a client acceptance from its data, by the logged user.
 */
using MediatR;
using UseCasesDTOs.ClientAcceptance;

namespace UseCases.ClientAcceptanceUseCases.Requests;

public record ClientAcceptanceCreateInputPort(ClientAcceptanceCommonData ClientAcceptance, int LoggedUserId) : IRequest;
