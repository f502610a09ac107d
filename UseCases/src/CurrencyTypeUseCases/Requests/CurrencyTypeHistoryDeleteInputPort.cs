/*
 * MediatR request naming the history entry to delete and the logged user.
 */
using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeHistoryDeleteInputPort(int CurrencyTypeHistoryId, int LoggedUserId) : IRequest;
