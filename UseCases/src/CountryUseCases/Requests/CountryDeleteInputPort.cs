/*
 * MediatR command naming the country to delete by id, plus LoggedUserId.
 */
using MediatR;

namespace UseCases.CountryUseCases.Requests;

public record CountryDeleteInputPort(int CountryId, int LoggedUserId) : IRequest;
