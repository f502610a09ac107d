/*
 * MediatR create request bundling the create data with LoggedUserId. The request itself returns
 * nothing, so the output port, typed for a TelnelorBusinessUnit, is the only result channel.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record BusinessUnitCreateInputPort(TelnelorBusinessUnitCreateData BusinessUnit, int LoggedUserId, IOutputPort<TelnelorBusinessUnit> OutputPort) : IRequest;
