/*
 * Moves a supplier invoice from ApprovedByOp to ApprovedByNorvatec. It loads the invoice, then the
 * logged-in user with their employee's main and extra profiles, and checks both the status and the
 * user's profile names. It then saves the new status and publishes an event carrying the invoice
 * and the approver's full name.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers;

public class SupplierInvoiceSetApprovedInteractor : AsyncRequestHandler<SupplierInvoiceSetApprovedInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;

  public SupplierInvoiceSetApprovedInteractor(ITelnelorRepository repository
  , IUnitOfWork unitOfWork
  , IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }

  protected override async Task Handle(SupplierInvoiceSetApprovedInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      var supplierInvoice = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(p => p.Id == request.SupplierInvoiceId);
      if (supplierInvoice == null)
        throw new GeneralException("El registro no existe");
      if (supplierInvoice.Status != BELROREN.Domain.Enums.SupplierInvoiceStatusEnum.ApprovedByOp)
        throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");

      // Two include paths are needed: one loads the employee's main profile, and the other loads
      // each extra profile's profile, so every ShortName read below is loaded with the user.
      var spec = new IncludeSpecificationBase<User>[2];
      spec[0] = new IncludeSpecificationBase<User>()
      {
        Include = p => p.Employee,
        ThenIncludes =
        {
          (e => (e as Employee).Profile)
        }
      };

      spec[1] = new IncludeSpecificationBase<User>()
      {
        Include = p => p.Employee,
        ThenIncludes =
        {
          (e => (e as Employee).ExtraProfiles)
          , (p => (p as EmployeeExtraProfile).Profile)
        }
      };

      // A user marked Deleted counts the same as a missing one.
      var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, spec);

      if (loggedUser == null)
        throw new GeneralException("El usuario autenticado no es válido");

      // Main and extra profile names are pooled: for example, main "Sales" plus extras ["Admin"]
      // gives ["Admin", "Sales"], which passes the check.
      var profiles = loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName).Concat(new string[] { loggedUser.Employee.Profile.ShortName });

      // Rejects only when no pooled name exactly matches either allowed name; the comparison is
      // case-sensitive.
      if (profiles.All(u => !(u == "Admin" || u == "NORVATEC_Admin_Manager")))
        throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

      supplierInvoice.Status = BELROREN.Domain.Enums.SupplierInvoiceStatusEnum.ApprovedByNorvatec;
      // The save comes before publishing, so no event is raised if the save throws.
      await _unitOfWork.SaveChangesAsync();
      await _mediator.Publish(new SupplierInvoiceSetApprovedEvent(supplierInvoice, loggedUser.Employee.FullName), cancellationToken);
    }
    catch (Exception e)
    {
      // Every error, including the GeneralExceptions thrown above, is rewrapped here, and only the
      // inner message is kept.
      throw new GeneralException("Error al aprobar la solicitud de pago de proveedor", e.Message);
    }
  }
}
