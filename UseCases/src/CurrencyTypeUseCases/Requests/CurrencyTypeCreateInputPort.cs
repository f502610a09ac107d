/*
 * Carries new currency type data and the logged user's id to MediatR.
 */
using UseCasesDTOs.CurrencyType; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeCreateInputPort(CurrencyTypeCreateData CreateData, int LoggedUserId) : IRequest;
