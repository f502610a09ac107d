/*
 * Changes the two salary amounts and the currency of one man-hours employee record. It runs only
 * after checks that the record exists, the logged-in user is not deleted and holds the admin
 * manager profile, the record's period is open, and the currency type is not deleted. The record
 * is loaded through the repository, modified, saved through the unit of work, and then announced
 * with a MediatR notification. Every failure leaves the handler as one GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers;

public class ManHoursUpdateSalaryInteractor :
  AsyncRequestHandler<ManHoursUpdateSalaryInputPort>
{
  readonly ITelnelorRepository _repository;
  readonly IUnitOfWork _unitOfWork;
  readonly IMediator _mediator;

  public ManHoursUpdateSalaryInteractor(
    ITelnelorRepository repository,
    IUnitOfWork unitOfWork,
    IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }

  protected async override Task Handle(
    ManHoursUpdateSalaryInputPort request,
    CancellationToken cancellationToken)
  {
    try
    {
      // The period include is needed for the Closed check further down.
      ManHoursEmployee? dbEntity = await _repository
        .SingleOrDefault(
          p => p.Id == request.UpdateData.Id,
          new IncludeSpecificationBase<ManHoursEmployee>[]
          {
            new (x => x.ManHoursPeriod),
            new (x => x.Employee)
          });

      if (dbEntity is null)
      {
        throw new GeneralException("El registro no existe");
      }

      // Users with status Deleted count as not found, so they cannot act.
      User? dbUser = await _repository
        .SingleOrDefault(
          p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
          new IncludeSpecificationBase<User>[]
          {
            new () { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
            new () { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
          });

      if (dbUser is null)
      {
        throw new GeneralException("El usuario autenticado no es válido");
      }

      // Access is granted if either the main profile or at least one extra profile has this short
      // name. With no extra profiles, All returns true, so only the main profile can grant access.
      if (dbUser.Employee.Profile.ShortName != "NORVATEC_Admin_Manager")
      {
        if (dbUser.Employee.ExtraProfiles.All(p => p.Profile.ShortName != "NORVATEC_Admin_Manager"))
        {
          throw new GeneralException("No tiene permisos para la acción solicitada");
        }
      }

      if (dbEntity.ManHoursPeriod.Closed)
      {
        throw new GeneralException("El periodo se encuentra cerrado, no se puede realizar la actualización");
      }

      CurrencyType? dbCurrencyType = await _repository
        .SingleOrDefault(
          t => t.Id == request.UpdateData.CurrencyTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
          Array.Empty<IncludeSpecificationBase<CurrencyType>>());

      if (dbCurrencyType is null)
      {
        throw new GeneralException("El tipo de moneda no es válido");
      }

      dbEntity.SalaryTelnelor = request.UpdateData.SalaryCw;
      dbEntity.SalaryNorvatec = request.UpdateData.SalaryNorvatec;
      // The currency is stored as upper-cased short description text, not as the id; for example
      // "usd" is stored as "USD".
      dbEntity.CurrencyType = dbCurrencyType.ShortDescription.ToUpper();

      _repository.Update(dbEntity);

      await _unitOfWork.SaveChangesAsync();

      // This is published only after SaveChangesAsync completes, so if publishing throws, the
      // salary change is already saved.
      await _mediator.Publish(
        new ManHoursUpdateSalaryEvent(dbEntity, dbUser.Employee.FullName),
        cancellationToken);
    }
    catch (Exception e)
    {
      // This also wraps the GeneralExceptions thrown above. Their specific text reaches callers
      // only as the second argument, under this generic message.
      throw new GeneralException(
        "Error al actualizar los salarios del colaborador en las HH del periodo actual", e.Message);
    }
  }
}
