/*
 * MediatR request holding just an output port; the handler writes the ProjectType sequence there,
 * because IRequest defines no return value.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectTypeUseCases.Requests;

public record ProjectTypeSimpleListInputPort : IRequest
  {
  public ProjectTypeSimpleListInputPort(IOutputPort<IEnumerable<ProjectType>> OutputPort) => this.OutputPort = OutputPort;
  /// <summary>
  /// As a record property it takes part in equality, so two requests holding the same port compare
  /// equal.
  /// </summary>
  public IOutputPort<IEnumerable<ProjectType>> OutputPort { get; init; }
  public void Deconstruct(out IOutputPort<IEnumerable<ProjectType>> OutputPort) => OutputPort = this.OutputPort;
  }
