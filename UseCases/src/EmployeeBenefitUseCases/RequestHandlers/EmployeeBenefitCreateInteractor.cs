/*
 * Registers a new employee benefit. It loads the logged-in user, creates an Active benefit with a
 * trimmed description, commits through the unit of work, and then publishes
 * EmployeeBenefitCreateEvent so the log handler records who created it. The user check runs before
 * any write, and the event is published only after SaveChangesAsync completes.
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
/// Interactor que gestiona la solicitud de registro de un nuevo beneficio para colaboradores.
/// </summary>
public class EmployeeBenefitCreateInteractor : AsyncRequestHandler<EmployeeBenefitCreateInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;

  public EmployeeBenefitCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }

  protected override async Task Handle(EmployeeBenefitCreateInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      // Employee is included because the event needs Employee.FullName. A user with Deleted status
      // is treated as not found.
      var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
        p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
        new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee)
      );

      if (loggedUser is null)
      {
        throw new GeneralException("El usuario autenticado no es válido");
      }
      // Surrounding spaces are dropped, so "  Meals " is stored as "Meals".
      var record = new EmployeeBenefit
      {
        Description = request.CreateData.Description.Trim(),
        Status = GeneralStatusEnum.Active
      };
      await _repository.Create(record);
      await _unitOfWork.SaveChangesAsync();
      await _mediator.Publish(new EmployeeBenefitCreateEvent(EmployeeBenefit: record, CreatedBy: loggedUser.Employee.FullName), cancellationToken);
    }
    catch (Exception ex)
    {
      // Every exception, including the invalid-user one above, reaches the caller as this generic
      // error, with the inner message as the detail.
      throw new GeneralException("Error al crear un nuevo registro", ex.Message);
    }
  }

}
