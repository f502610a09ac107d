/*
 * MediatR command carrying the country data to create, plus LoggedUserId.
 */
using MediatR;
using UseCasesDTOs.Country;

namespace UseCases.CountryUseCases.Requests;

public record CountryCreateInputPort(CountryCommonData Country, int LoggedUserId) : IRequest;
