/*
 * Produces the full listing of employee benefits. It reads every benefit whose status is anything
 * other than Deleted from the read-only repository and hands the list to the request's output port
 * instead of returning it.
 */
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Enums;
using UseCases.EmployeeBenefitUseCases.Requests;

namespace UseCases.EmployeeBenefitUseCases.RequestHandlers;

/// <summary>
/// Interactor que gestiona la solicitud de listar los beneficios para colaboradores.
/// </summary>
public class EmployeeBenefitAdvancedListInteractor : AsyncRequestHandler<EmployeeBenefitAdvancedListInputPort>
{
  private readonly ITelnelorReadRepository _repository;

  public EmployeeBenefitAdvancedListInteractor(ITelnelorReadRepository repository)
  {
    _repository = repository;
  }

  protected override async System.Threading.Tasks.Task Handle(EmployeeBenefitAdvancedListInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      // Only soft-deleted rows are left out, and every other status is kept. Whatever list Search
      // returns, even an empty one, goes to the output port.
      List<EmployeeBenefit> records = await _repository.Search<EmployeeBenefit>(t => t.Status != GeneralStatusEnum.Deleted);
      request.OutputPort.Handle(records);
    }
    catch (Exception ex)
    {
      // Any failure, including one thrown inside the output port, is rethrown as a
      // GeneralException with the original message as its second argument.
      throw new GeneralException("Error al listar los registros", ex.Message);
    }
  }

}
