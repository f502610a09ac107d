/*
 * MediatR request with no response value, carrying currency-type update data and LoggedUserId.
 */
using MediatR;
using UseCasesDTOs.CurrencyType;

namespace UseCases.CurrencyTypeUseCases.Requests;

public record CurrencyTypeUpdateInputPort(CurrencyTypeUpdateData UpdateData, int LoggedUserId) : IRequest;
