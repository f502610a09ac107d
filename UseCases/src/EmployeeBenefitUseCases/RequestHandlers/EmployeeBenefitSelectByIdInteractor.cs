/*
 * Fetches a single employee benefit by Id from the read-only repository and passes it to the
 * request's output port. A soft-deleted benefit is treated the same as one that does not exist.
 */
using MediatR;
using System;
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
/// Interactor que gestiona la solicitud de obtener un registro de beneficios de colaboradores por su id.
/// </summary>
public class EmployeeBenefitSelectByIdInteractor : AsyncRequestHandler<EmployeeBenefitSelectByIdInputPort>
{
  private readonly ITelnelorReadRepository _repository;

  public EmployeeBenefitSelectByIdInteractor(ITelnelorReadRepository repository)
  {
    _repository = repository;
  }

  protected override async Task Handle(EmployeeBenefitSelectByIdInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      var record = await _repository.SingleOrDefault<EmployeeBenefit>(t => t.Id == request.Id && t.Status != GeneralStatusEnum.Deleted);
      // A missing or Deleted record throws here, but the catch below rewraps it. Callers therefore
      // receive "Error al seleccionar el registro" with "El registro no existe" as the detail.
      if (record is null)
      {
        throw new GeneralException("El registro no existe");
      }
      request.OutputPort.Handle(record);
    }
    catch (Exception ex)
    {
      throw new GeneralException("Error al seleccionar el registro", ex.Message);
    }
  }
}
