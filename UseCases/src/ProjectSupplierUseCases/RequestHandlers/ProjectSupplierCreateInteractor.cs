/*
 * Attaches a supplier to a project, along with the supplier's legal documents and their monthly
 * payments. The handler first loads the project and checks that its status accepts supplier data.
 * It then loads the logged-in user with all of their profiles to decide whether they may act on
 * this project. After that it validates the supplier and each document's lookups, builds one
 * ProjectSupplier graph and saves it through the unit of work, and only then publishes a
 * ProjectSupplierCreatedEvent. Every exception raised inside, validation ones included, is
 * rewrapped into a single GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using BELROREN.Domain._Common.Extensions;
using MediatR;
using UseCases.ProjectSupplierUseCases.Requests;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Enums;
using System.Linq.Expressions;
using UseCases.ProjectSupplierUseCases.Notifications;

namespace UseCases.ProjectSupplierUseCases.RequestHandlers
{
    /// <summary>
    /// Has no response type, so the caller learns of success only by the absence of an exception.
    /// </summary>
    public class ProjectSupplierCreateInteractor : AsyncRequestHandler<ProjectSupplierCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        #region Constructor

        public ProjectSupplierCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        
        #endregion

        protected override async Task Handle(ProjectSupplierCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // TelnelorBusinessUnit is included because the Operational_Admin check below reads
                // its EmployeeAdminId.
                var project = await _repository.SingleOrDefault(p => p.Id == request.ProjectSupplierData.ProjectId, new IncludeSpecificationBase<Project>[]
                {
                    new(x => x.StaffList),
                    new(x => x.TelnelorBusinessUnit)
                });

                if (project == null)
                    throw new GeneralException("El proyecto no existe");

                // Only Draft, Approved, ApprovedWithException and Rejected accept supplier data;
                // any other status throws with its description in the message.
                if (project!.EntityStatus != ProjectStatusEnum.Draft &&
                    project.EntityStatus != ProjectStatusEnum.Approved &&
                    project.EntityStatus != ProjectStatusEnum.ApprovedWithException &&
                    project.EntityStatus != ProjectStatusEnum.Rejected)
                {
                    throw new GeneralException($"El proyecto se encuentra en estado {project.EntityStatus.GetDescription()} y no se le puede agregar información de proveedor");
                }

                // Deleted users are excluded, and each include reloads Employee with a different
                // ThenInclude, so Profile, EmployeeExtension and ExtraProfiles with their Profile
                // are all populated.
                var userLogged = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[]
                    {
                        new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                        new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.EmployeeExtension } },
                        new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } }
                    });

                if (userLogged == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main and extra profiles are merged so role checks match either; a main
                // profile "Analyst" with an extra "PMLeader" yields [Analyst, PMLeader], which
                // passes the PMLeader checks.
                var employeeProfiles = new List<string> { userLogged.Employee.Profile.ShortName };

                employeeProfiles.AddRange(userLogged.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin is granted only from the main profile; an Admin extra profile does not
                // count here.
                bool isLoggedUserAllowed = userLogged.Employee.Profile.ShortName == "Admin";

                if (employeeProfiles.Any(r => r == "SubDirector" || r == "PMLeader") && project.IsMember(userLogged.EmployeeId))
                {
                    isLoggedUserAllowed = true;
                }

                // Because of the short-circuit, EmployeeExtension is read only for SubDirector or
                // PMLeader users; for them a missing extension throws here and ends up as the
                // generic error.
                if (employeeProfiles.Any(r => r == "SubDirector" || r == "PMLeader") &&
                    project.TelnelorBusinessUnitId == userLogged!.Employee.EmployeeExtension!.BusinessUnitId)
                {
                    isLoggedUserAllowed = true;
                }

                // An Operational_Admin is allowed only when they are the admin employee of the
                // project's business unit.
                if (employeeProfiles.Any(r => r == "Operational_Admin") &&
                    project.TelnelorBusinessUnit.EmployeeAdminId == userLogged.EmployeeId)
                {
                    isLoggedUserAllowed = true;
                }

                // The grants above only ever set the flag to true, so they act as alternatives and
                // passing any one is enough.
                if (!isLoggedUserAllowed)
                    throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

                // Deleted suppliers are treated as not found.
                Supplier supplier = await _repository.SingleOrDefault<Supplier>(t => t.Id == request.ProjectSupplierData.SupplierId && t.Status != GeneralStatusEnum.Deleted)
                    ?? throw new GeneralException("El proveedor es inválido");

                var projectSupplier = new ProjectSupplier
                {
                    Project = project,
                    Supplier = supplier,
                    Service = request.ProjectSupplierData.Service,
                    PaymentDays = request.ProjectSupplierData.PaymentDays
                };

                // Active currency types are fetched once and matched in memory per document, while
                // types, statuses and IVA rates are queried inside the loop.
                var currencyTypes = await _repository.Search<CurrencyType>(t => t.Status == GeneralStatusEnum.Active);

                foreach (var legalDocument in request.ProjectSupplierData.LegalDocuments)
                {
                    var legalDocumentType = await _repository.SingleOrDefault<LegalDocumentType>(t => t.Id == legalDocument.LegalDocumentTypeId && t.Status != GeneralStatusEnum.Deleted) 
                        ?? throw new GeneralException($"El tipo de documento es inválido. Folio: {legalDocument.Folio}");

                    var legalDocumentStatus = await _repository.SingleOrDefault<LegalDocumentStatus>(t => t.Id == legalDocument.LegalDocumentStatusId && t.Status != GeneralStatusEnum.Deleted) 
                        ?? throw new GeneralException($"El status del documento legal es inválido. Folio: {legalDocument.Folio}");

                    // The rate is validated by value, not by id; any matching row is enough, and
                    // the request's value is what gets stored.
                    var ivaRate = await _repository.Search<IVARate>(p => p.RateValue == legalDocument.IVARate);

                    if (!ivaRate.Any())
                        throw new GeneralException($"La taza de IVA es inválida. Folio: {legalDocument.Folio}");

                    var currencyType = currencyTypes.FirstOrDefault(c => c.Id == legalDocument.CurrencyTypeId)
                        ?? throw new GeneralException($"El tipo de moneda es inválido. Folio: {legalDocument.Folio}");

                    // Each document starts in Draft. Period is the year followed by a two-digit
                    // month: the month text is uppercased and passed to GetMonthInt, and its
                    // result is left-padded with '0', so a result of 3 becomes "03".
                    var legalDocuments = new ProjectSupplierLegalDocument
                    {
                        LegalDocumentTypeId = legalDocumentType.Id,
                        Folio = legalDocument.Folio,
                        LegalDocumentStatusId = legalDocumentStatus.Id,
                        Notes = legalDocument.Notes,
                        RegisterDate = legalDocument.RegisterDate,
                        IVARate = legalDocument.IVARate,
                        OtherTaxesRate = legalDocument.OtherTaxesRate,
                        DocumentAmount = legalDocument.DocumentAmount,
                        CurrencyTypeId = currencyType.Id,
                        Status = GenericFlowStatusEnum.Draft,
                        SupplierPayments = legalDocument.SupplierPayments.Select(p => new ProjectSupplierPayment
                        {
                            Month = p.Month,
                            Year = p.Year,
                            Concept = p.Concept,
                            SubTotal = p.SubTotal,
                            Comments = p.Comments,
                            Period = $"{p.Year}{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}"
                        }).ToList()
                    };

                    // A failing document throws before anything is saved, since creation happens
                    // only after the loop finishes.
                    projectSupplier.LegalDocuments.Add(legalDocuments);
                }

                await _repository.Create(projectSupplier);

                // The event below is published only after this save returns.
                _ = await _unitOfWork.SaveChangesAsync();

                // If a notification handler throws, the catch still reports a failure even though
                // the data is already saved.
                await _mediator.Publish(new ProjectSupplierCreatedEvent(userLogged.Employee.FullName, projectSupplier), cancellationToken);
            }
            catch (Exception e)
            {
                // Only e.Message is passed on, so the original exception's type and stack are not
                // carried into the new exception.
                throw new GeneralException("Error al asignar el proveedor en el proyecto", e.Message);
            }
        }
    }
}
