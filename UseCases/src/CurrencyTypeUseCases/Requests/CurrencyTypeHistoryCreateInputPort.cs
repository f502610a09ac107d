/*
 * Carries currency type history creation data and the logged user's id to MediatR.
 */
using UseCasesDTOs.CurrencyType; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeHistoryCreateInputPort(CurrencyTypeHistoryCreateData CreateData, int LoggedUserId) : IRequest;
