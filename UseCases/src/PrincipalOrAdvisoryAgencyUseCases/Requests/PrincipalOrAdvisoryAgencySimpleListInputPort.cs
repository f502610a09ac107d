/*
 * Defines a MediatR list request that carries no filter data, only an output port typed for
 * PrincipalOrAdvisoryAgency catalog entities.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using UseCases._Common.Ports;

namespace UseCases.PrincipalOrAdvisoryAgencyUseCases.Requests;

/// <summary>
/// The non-generic IRequest makes Send yield no data, so any list reaches the caller only through
/// OutputPort.
/// </summary>
public record PrincipalOrAdvisoryAgencySimpleListInputPort(IOutputPort<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.PrincipalOrAdvisoryAgency>> OutputPort) : IRequest;
