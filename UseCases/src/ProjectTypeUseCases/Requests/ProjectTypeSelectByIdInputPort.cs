/*
 * MediatR request for one ProjectType by Id; IRequest has no response type, so the result reaches
 * the caller through the carried output port.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectTypeUseCases.Requests;

public record ProjectTypeSelectByIdInputPort : IRequest
  {
  public ProjectTypeSelectByIdInputPort( int Id, IOutputPort<ProjectType> OutputPort )
    {
    this.Id = Id;
    this.OutputPort = OutputPort;
    }
  public int Id { get; init; }
  public IOutputPort<ProjectType> OutputPort { get; init; }
  /// <summary>
  /// Allows var (id, port) = request, returning both init-only values unchanged.
  /// </summary>
  public void Deconstruct( out int Id, out IOutputPort<ProjectType> OutputPort )
    {
    Id = this.Id;
    OutputPort = this.OutputPort;
    }
  }
