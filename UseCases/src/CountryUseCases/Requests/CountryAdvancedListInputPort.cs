/*
 * MediatR request that returns nothing; its handler hands a sequence of Country entities to the
 * carried output port instead.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.CountryUseCases.Requests;

public record CountryAdvancedListInputPort(IOutputPort<IEnumerable<Country>> OutputPort) : IRequest;
