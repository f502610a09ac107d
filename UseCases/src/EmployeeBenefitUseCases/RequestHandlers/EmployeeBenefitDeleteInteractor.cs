/*
 * Soft-deletes an employee benefit. It finds a benefit that is not already Deleted, checks the
 * logged-in user, sets Status to Deleted, saves through the unit of work, and then publishes
 * EmployeeBenefitDeleteEvent for the audit log. No row is removed; the listing, select and update
 * interactors all skip Deleted records, so the benefit stops appearing in them.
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
/// Interactor que gestiona la solicitud de eliminar un registro de beneficios de colaboradores.
/// </summary>
public class EmployeeBenefitDeleteInteractor : AsyncRequestHandler<EmployeeBenefitDeleteInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;

  public EmployeeBenefitDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }

  protected override async Task Handle(EmployeeBenefitDeleteInputPort request, CancellationToken cancellationToken)
  {

    try
    {
      // Deleting the same Id twice fails here, because the first call left the record with Status
      // Deleted.
      var record = await _repository.SingleOrDefault<EmployeeBenefit>(t => t.Id == request.Id && t.Status != GeneralStatusEnum.Deleted);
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
      // Status is set before Update and before the publish, so both the saved row and the event's
      // snapshot show the deletion.
      record.Status = GeneralStatusEnum.Deleted;
      _repository.Update(record);
      await _unitOfWork.SaveChangesAsync();
      await _mediator.Publish(new EmployeeBenefitDeleteEvent(EmployeeBenefit: record, DeletedBy: loggedUser.Employee.FullName), cancellationToken);
    }
    catch (Exception ex)
    {
      // The "El registro no existe" and invalid-user errors above are also caught and rewrapped
      // here, with their text as the detail.
      throw new GeneralException("Error al eliminar el registro", ex.Message);
    }
  }
}
