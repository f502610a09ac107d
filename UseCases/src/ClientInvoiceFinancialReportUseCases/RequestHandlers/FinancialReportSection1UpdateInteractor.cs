/*
 * Updates one line of an invoice request's financial report section 1 and then publishes an update
 * event. The MediatR handler loads the line and checks, in order, that the invoice request's
 * status allows edits, that the user exists and may act on the request, and that any new business
 * unit, project and scheduled client payment are valid. Other section 1 lines pointing at a newly
 * chosen payment are unlinked from it. All changes are staged through the repository, saved once
 * through the unit of work, and only then announced.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
	/// <summary>
	/// Handles FinancialReportSection1UpdateInputPort without returning a value, so callers learn
	/// of failure only through the thrown GeneralException.
	/// </summary>
	public class FinancialReportSection1UpdateInteractor : AsyncRequestHandler<FinancialReportSection1UpdateInputPort>
	{
		private readonly ITelnelorRepository _repository;
		private readonly IUnitOfWork _unitOfWork;
		private readonly IMediator _mediator;

		public FinancialReportSection1UpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
		{
			_repository = repository;
			_unitOfWork = unitOfWork;
			_mediator = mediator;
		}

		protected override async Task Handle(FinancialReportSection1UpdateInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// InvoiceMaster is included because both the status check and the later currency
				// check read it from this loaded line.
				var section1 = await _repository.SingleOrDefault<FinancialReportSection1>(p => p.Id == request.Section1.Id,
					new IncludeSpecificationBase<FinancialReportSection1>(p => p.InvoiceMaster),
					new IncludeSpecificationBase<FinancialReportSection1>(p => p.Project),
					new IncludeSpecificationBase<FinancialReportSection1>(p => p.ClientPayment));

				if (section1 == null)
				{
					throw new GeneralException("El registro no existe");
				}

				// Edits are allowed only while the invoice request is in Requested or one of the
				// two rejected states.
				if (section1.InvoiceMaster.Status != BELROREN.Domain.Enums.InvoiceStatusEnum.Requested
					&& section1.InvoiceMaster.Status != BELROREN.Domain.Enums.InvoiceStatusEnum.RequestRejected
					&& section1.InvoiceMaster.Status != BELROREN.Domain.Enums.InvoiceStatusEnum.Draft)
				{
					throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");
				}

				// Users whose status is Deleted are treated as not found. Profile and
				// EmployeeExtension are loaded because the permission check below reads them.
				var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
					new IncludeSpecificationBase<User>
					{
						Include = p => p.Employee,
						ThenIncludes = { e => (e as Employee).Profile }
					},
					new IncludeSpecificationBase<User>
					{
						Include = p => p.Employee,
						ThenIncludes = { e => (e as Employee).EmployeeExtension }
					});

				if (loggedUser == null)
				{
					throw new GeneralException("El usuario autenticado no es válido");
				}

				// The request is loaded a second time with every section 1 and section 2 line's
				// project and staff list, which the permission check walks.
				var invoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == section1.InvoiceMasterId,
					new IncludeSpecificationBase<ClientInvoiceMaster>
					{
						Include = p => p.Section1,
						ThenIncludes =
						{
							d => (d as FinancialReportSection1).Project,
							d => (d as Project).StaffList
						}
					},
					new IncludeSpecificationBase<ClientInvoiceMaster>
					{
						Include = p => p.Section2,
						ThenIncludes =
						{
							d => (d as FinancialReportSection2).Project,
							d => (d as Project).StaffList
						}
					});

				if (invoiceMaster == null)
				{
					throw new GeneralException("La solicitud de factura no es válida");
				}

				// Rejection needs all conditions at once: not the requester, a profile short name
				// other than "Admin", and no line in either section granting access. A line grants
				// access when its project's business unit matches the user's, or the user is on
				// its staff from FromDate onward and ToDate has not passed. Example: ToDate on the
				// 10th, today the 15th, EstimatedEndDate on the 12th still grants access. With
				// both sections empty, All is true, so only the requester or an admin passes.
				if (invoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId
					&& loggedUser.Employee.Profile.ShortName != "Admin"
					&& invoiceMaster.Section1.All(d =>
						d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
						&& !d.Project.StaffList.Any(x =>
							x.EmployeeId == loggedUser.EmployeeId
							&& x.FromDate.Date <= DateTime.Today
							&& (x.ToDate.Date >= DateTime.Today
								|| d.Project.EstimatedEndDate.Date < DateTime.Today)))
					&& invoiceMaster.Section2.All(d =>
						d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
						&& !d.Project.StaffList.Any(x =>
							x.EmployeeId == loggedUser.EmployeeId
							&& x.FromDate.Date <= DateTime.Today
							&& (x.ToDate.Date >= DateTime.Today
								|| d.Project.EstimatedEndDate.Date < DateTime.Today))))
				{
					throw new GeneralException("No tiene permiso para agregar el registro");
				}

				// A new business unit must exist and not have status Deleted. Its description is
				// copied onto the line as the stored name.
				if (section1.BusinessUnitId != request.Section1.BusinessUnitId)
				{
					var telnelorBusinessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(
						t => t.Id == request.Section1.BusinessUnitId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

					if (telnelorBusinessUnit == null)
					{
						throw new GeneralException("La unidad de negocio no es válida");
					}

					section1.BusinessUnitId = telnelorBusinessUnit.Id;
					section1.BusinessUnitName = telnelorBusinessUnit.Description;
				}

				if (section1.ProjectId != request.Section1.ProjectId)
				{
					var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.Section1.ProjectId);

					if (project == null)
					{
						throw new GeneralException("El proyecto no es válido");
					}

					// Only projects in Approved, PendingForClose or Closed can be attached to the line.
					if (project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Approved
						&& project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.PendingForClose
						&& project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Closed)
					{
						throw new GeneralException("El proyecto tiene un status que no permite la acción");
					}

					// Only the Project navigation is assigned here; the rest of the line is left
					// as loaded.
					section1.Project = project;
				}

				// The payment is loaded even when unchanged, with LegalDocument, because the
				// currency check below always needs it.
				var clientPayment = await _repository.SingleOrDefault<ProjectClientPayment>(p => p.Id == request.Section1.ClientPaymentId,
					new IncludeSpecificationBase<ProjectClientPayment>(x => x.LegalDocument));

				if (clientPayment == null)
				{
					throw new GeneralException("El pago programado del cliente no es válido");
				}

				// On a new payment, the line's Amount becomes the payment's SubTotal, and every
				// other section 1 line already holding that payment is visited.
				if (section1.ClientPaymentId != request.Section1.ClientPaymentId)
				{
					section1.ClientPayment = clientPayment;
					section1.Amount = clientPayment.SubTotal;

					var currentFinancialReportPayments = await _repository.Search<FinancialReportSection1>(
						p => p.ClientPaymentId == request.Section1.ClientPaymentId,
						new IncludeSpecificationBase<FinancialReportSection1>(p => p.InvoiceMaster),
						new IncludeSpecificationBase<FinancialReportSection1>(x => x.ClientPayment));
					foreach (var financialReportPayment in currentFinancialReportPayments)
					{
						// A payment held by a line whose request is in approval status cannot be
						// taken over, and the whole update stops here.
						if (financialReportPayment.InvoiceMaster.IsApprovalStatus)
						{
							throw new GeneralException("El pago programado del cliente está vinculado a otra factura");
						}

						// Lines not in approval status lose the payment and are staged for update
						// in the same save as this line.
						financialReportPayment.ClientPayment = null;

						if (financialReportPayment.InvoiceMaster.IsApprovalStatus)
						{
							financialReportPayment.Amount = 0;
						}

						_repository.Update(financialReportPayment);
					}
				}

				// This runs before SaveChangesAsync, so a currency mismatch throws before any
				// staged change to this or other lines is saved.
				if (clientPayment.LegalDocument.CurrencyTypeId != section1.InvoiceMaster.CurrencyTypeId)
				{
					throw new GeneralException("El tipo de moneda de la factura y el pago no coinciden");
				}

				// A null Description throws here, and the catch below rewraps that error like any
				// other.
				section1.Description = request.Section1.Description.Trim();

				_repository.Update(section1);

				// Saving happens before publishing, so the event goes out only for changes the
				// unit of work accepted.
				await _unitOfWork.SaveChangesAsync();

				await _mediator.Publish(new FinancialReportSection1UpdateEvent(section1, loggedUser.Employee.FullName), cancellationToken);
			}
			catch (Exception ex)
			{
				// Every failure, including the GeneralExceptions thrown above, is rethrown as one
				// general update error with the original message passed as the second argument.
				throw new GeneralException("Error al actualizar el registro en la sección 1 del RF de la solicitud de factura", ex.Message);
			}
		}
	}
}
