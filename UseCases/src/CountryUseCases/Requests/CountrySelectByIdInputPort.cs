/*
 * MediatR request for one Country by Id; the result goes to OutputPort rather than back to the
 * sender.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.CountryUseCases.Requests;

public record CountrySelectByIdInputPort(int Id, IOutputPort<Country> OutputPort) : IRequest;
