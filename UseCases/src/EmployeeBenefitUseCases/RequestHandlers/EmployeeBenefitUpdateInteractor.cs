/*
 * Changes the description of an existing employee benefit. It loads a benefit that is not
 * soft-deleted, checks the logged-in user along with their Employee, assigns the trimmed
 * description, commits through the unit of work, and publishes EmployeeBenefitUpdateEvent with the
 * updater's full name. Status is not touched.
 */
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Enums;
using UseCases.EmployeeBenefitUseCases.Requests;

using UseCases.EmployeeBenefitUseCases.Notifications;

namespace UseCases.EmployeeBenefitUseCases.RequestHandlers;

/// <summary>
/// Interactor que gestiona la solicitud de actualizar un registro de beneficios de colaboradores.
/// </summary>
public class EmployeeBenefitUpdateInteractor : AsyncRequestHandler<EmployeeBenefitUpdateInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;

  public EmployeeBenefitUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }

  protected override async Task Handle(EmployeeBenefitUpdateInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      // The Id is read from UpdateData, not from a top-level request field as in delete and
      // select. A Deleted benefit cannot be updated and counts as missing.
      var record = await _repository.SingleOrDefault<EmployeeBenefit>(t => t.Id == request.UpdateData.Id && t.Status != GeneralStatusEnum.Deleted);
      if (record is null)
      {
        throw new GeneralException("El registro no existe");
      }
      var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
        p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
        new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee)
      );

      if (loggedUser is null)
      {
        throw new GeneralException("El usuario autenticado no es válido");
      }
      // Only Description changes, and it is trimmed, so " Gym " becomes "Gym".
      record.Description = request.UpdateData.Description.Trim();
      await _unitOfWork.SaveChangesAsync();
      // The event is published only after the save, so a failed commit never reaches the update
      // event's handlers.
      await _mediator.Publish(new EmployeeBenefitUpdateEvent(EmployeeBenefit: record, UpdatedBy: loggedUser.Employee.FullName), cancellationToken);
    }
    catch (Exception ex)
    {
      throw new GeneralException("Error al actualizar el registro", ex.Message);
    }
  }

}
