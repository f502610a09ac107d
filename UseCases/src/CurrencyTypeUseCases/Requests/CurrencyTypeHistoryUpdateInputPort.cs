/*
 * MediatR request with no response value, carrying history update data and LoggedUserId.
 */
using MediatR;
using UseCasesDTOs.CurrencyType;
namespace UseCases.CurrencyTypeUseCases.Requests;

public record CurrencyTypeHistoryUpdateInputPort(CurrencyTypeHistoryUpdateData UpdateData, int LoggedUserId) : IRequest;
