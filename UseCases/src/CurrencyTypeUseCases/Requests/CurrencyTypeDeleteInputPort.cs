/*
 * MediatR request naming the currency type to delete and the logged user.
 */
using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeDeleteInputPort(int CurrencyTypeId, int LoggedUserId) : IRequest;
