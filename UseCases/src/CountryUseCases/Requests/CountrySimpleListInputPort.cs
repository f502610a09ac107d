/*
 * MediatR request with no return value, so any Country list reaches the caller only through
 * OutputPort.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.CountryUseCases.Requests;

public record CountrySimpleListInputPort(IOutputPort<IEnumerable<Country>> OutputPort) : IRequest;
