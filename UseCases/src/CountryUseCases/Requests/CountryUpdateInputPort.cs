/*
 * MediatR command carrying CountryUpdateData and LoggedUserId; it returns nothing to the sender.
 */
using MediatR;
using UseCasesDTOs.Country;

namespace UseCases.CountryUseCases.Requests;

public record CountryUpdateInputPort(CountryUpdateData Country, int LoggedUserId) : IRequest;
