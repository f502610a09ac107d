/*
 * MediatR request with no response value, carrying an IVARate id and an output port for one
 * IVARate.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.IVARateUseCases.Requests;

public record IVARateSelectByIdInputPort(int Id, IOutputPort<IVARate> OutputPort) : IRequest;
