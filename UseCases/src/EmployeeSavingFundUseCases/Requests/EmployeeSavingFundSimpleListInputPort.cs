using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.EmployeeSavingFundUseCases.Requests;

/// <summary>
/// Modelo de los datos de entrada de caso de uso SimpleList
/// </summary>
public record EmployeeSavingFundSimpleListInputPort(IOutputPort<IEnumerable<EmployeeSavingFund>?> OutputPort) : IRequest;
