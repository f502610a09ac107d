/*
 * MediatR request that carries only an output port: since IRequest declares no response type, the
 * handler hands its ProjectType sequence to this port instead.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectTypeUseCases.Requests;

public record ProjectTypeAdvancedListInputPort : IRequest
  {
  public ProjectTypeAdvancedListInputPort(IOutputPort<IEnumerable<ProjectType>> OutputPort) => this.OutputPort = OutputPort;
  /// <summary>
  /// Init-only, so the port stays fixed after construction; a with-expression yields a copy holding
  /// another port.
  /// </summary>
  public IOutputPort<IEnumerable<ProjectType>> OutputPort { get; init; }
  public void Deconstruct(out IOutputPort<IEnumerable<ProjectType>> OutputPort) => OutputPort = this.OutputPort;
  }
