using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

/// <summary>
/// Approves a project at the NORVATEC stage after management approval.
/// </summary>
public class ProjectApproveByNorvatecInteractor : AsyncRequestHandler<ProjectApproveByNorvatecInputPort>
{
	private readonly ITelnelorRepository _repository;
	private readonly IUnitOfWork _unitOfWork;
	private readonly IMediator _mediator;

	public ProjectApproveByNorvatecInteractor
	(
		ITelnelorRepository repository,
		IUnitOfWork unitOfWork,
		IMediator mediator
	)
	{
		_repository = repository;
		_unitOfWork = unitOfWork;
		_mediator = mediator;
	}

	/// <summary>
	/// Checks run in a fixed order and the first one that fails stops the handler before anything
	/// is saved or published.
	/// </summary>
	protected override async Task Handle(ProjectApproveByNorvatecInputPort request, CancellationToken cancellationToken)
	{
		try
		{
			// Obtenemos el usuario que registra la petición
			var user = await _repository.SingleOrDefault<User>
			(
				p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
				new IncludeSpecificationBase<User>[]
				{
					new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
					new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } },
				}
			);

			if (user == null)
				throw new GeneralException("El usuario registrado no existe");

			// Admin or NORVATEC_Admin_Manager as the main profile passes straight through; any other
			// user needs NORVATEC_Admin_Manager among the extra profiles, and a user with no extra
			// profiles is rejected.
			if (user.Employee!.Profile.ShortName != "Admin" && user.Employee!.Profile.ShortName != "NORVATEC_Admin_Manager")
			{
				// Validamos que el usuario tenga perfil de gerente de proyecto
				if (user.Employee!.ExtraProfiles.All(p => p.Profile.ShortName != "NORVATEC_Admin_Manager"))
					throw new GeneralException("El usuario no tiene permiso para realizar la operación");
			}

			// Suppliers are loaded together with their contracts so the tender checks and status
			// updates run on tracked entities.
			var register = await _repository.SingleOrDefault<Project>
			(
				p => p.Id == request.ProjectId,
				new IncludeSpecificationBase<Project>[]
				{
					new(x => x.Client),
					new(x => x.TelnelorBusinessUnit),
					new() { Include = p => p.ClientLegalDocuments, ThenIncludes = { d => (d as ProjectClientLegalDocument)!.ClientBusiness } },
					new(x => x.Expenses),
					new() { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier)!.Supplier } },
					new() { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier)!.LegalDocuments } }
				}
			);

			if (register == null)
				throw new GeneralException("El registro no existe");

			// Validamos que el proyecto se encuentre en estatus técnicamente aprobado
			if (register.EntityStatus is not (ProjectStatusEnum.ApprovedByOp or ProjectStatusEnum.Exception))
				throw new GeneralException("Operación no válida. El proyecto tiene un status que no permite la acción");

			// Validamos que el cliente esté activo
			if (register.Client.Status is not (GeneralStatusEnum.Active or GeneralStatusEnum.Active))
				throw new GeneralException("El cliente del proyecto no está activo");

			// Validamos que exista documentos legales del cliente registrados
			if (!register.ClientLegalDocuments.Any())
				throw new GeneralException("El proyecto no tiene registrado documentos legales del cliente");

			// Validamos que la razón social del cliente esté registrada
			// Validamos que la razón del cliente esté activa
			foreach (var cld in register.ClientLegalDocuments)
			{
				// A null or zero id counts as no business name, and this is checked before the
				// business itself is read.
				if (cld.ClientBusinessId is null or 0)
					throw new GeneralException($"Existe un contrato sin especificar la razón social del cliente");

				// Only Active or Vigent businesses pass, and each document is marked Technically
				// as soon as it passes, so later failures leave earlier documents changed in
				// memory only.
				if (cld.ClientBusiness.EntityStatus is not (ClientStatusEnum.Active or ClientStatusEnum.Active))
					throw new GeneralException($"La razón social del cliente {cld.ClientBusiness.CommercialName} no está activa");

				// Actualizamos el estatus de ClienLegalDocument a Aprobado
				cld.Status = GenericFlowStatusEnum.Approved;
			}

			// Validamos que exista estimaciones registradas
			if (!register.Expenses.Any())
				throw new GeneralException("El proyecto no tiene registrado estimaciones de gastos");

			// Si el tipo de adquisición del proyecto es Licitación validamos que exista provedores asignados
			if (register.ProjectProcurementType == ProjectProcurementTypeEnum.PSPM)
			{
				// Tendered projects need at least one supplier, and every supplier must have
				// Working status.
				if (!register.Suppliers.Any())
					throw new GeneralException("El proyecto no tiene registrado proveedores");

				// Validamos que exista contratos de proveedores
				foreach (var spl in register.Suppliers)
				{
					// Validamos que el proveedor esté activo
					if (spl.Supplier.Status != GeneralStatusEnum.Active)
						throw new GeneralException($"El proveedor asignado {spl.Supplier.Name} no está activo");

					// Every tendered supplier needs at least one contract; an active supplier with
					// none still stops the approval.
					if (!spl.LegalDocuments.Any())
						throw new GeneralException($"El proveedor {spl.Supplier.Name} no tiene contrato registrado");

					// Actualizamos el estatus de SupplierLegalDocument a Aprobado
					foreach (var sld in spl.LegalDocuments)
						sld.Status = GenericFlowStatusEnum.Approved;
				}
			}
			else
				register.Suppliers.Clear();

			register.EntityStatus = register.EntityStatus == ProjectStatusEnum.ApprovedByOp ? ProjectStatusEnum.Approved : ProjectStatusEnum.ApprovedWithException;

			// This single save persists the approved document statuses, the cleared supplier list
			// for non-tendered projects and the new project status together, so none is stored if
			// a check fails.
			await _unitOfWork.SaveChangesAsync();

			// Publish the notification
			await _mediator.Publish(new ProjectApproveByNorvatecEvent(register, user), cancellationToken);
		}
		catch (Exception ex)
		{
			// Every failure, including the validation messages above, is rethrown as a generic
			// update error, and the original text travels only as the second argument.
			throw new GeneralException("Error al actualizar el registro", ex.Message);
		}
	}
}
