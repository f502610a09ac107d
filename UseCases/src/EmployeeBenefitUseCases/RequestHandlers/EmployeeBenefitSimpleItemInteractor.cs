/*
 * Supplies the simple list of employee benefits. It reads only benefits whose status is Active
 * from the read-only repository and passes them to the request's output port.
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
/// Interactor que gestiona la solicitud de obtener una lista simple de los beneficios para colaboradores.
/// </summary>
public class EmployeeBenefitSimpleItemInteractor : AsyncRequestHandler<EmployeeBenefitSimpleItemInputPort>
{
  private readonly ITelnelorReadRepository _repository;

  public EmployeeBenefitSimpleItemInteractor(ITelnelorReadRepository repository)
  {
    _repository = repository;
  }

  protected override async Task Handle(EmployeeBenefitSimpleItemInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      // This filter is stricter than the advanced list, which keeps every status except Deleted;
      // here any status other than Active is excluded.
      List<EmployeeBenefit> records = await _repository.Search<EmployeeBenefit>(t => t.Status == GeneralStatusEnum.Active);
      request.OutputPort.Handle(records);
    }
    catch (Exception ex)
    {
      // Failures are rewrapped with a list-specific message, and the original message is kept as
      // the detail.
      throw new GeneralException("Error al listar los beneficios para colaboradores", ex.Message);
    }
  }

}
