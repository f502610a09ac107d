/*
 * Creates a legal document for a supplier within a project. It loads the project-supplier link
 * together with its project and supplier, and checks that the project's status allows adding
 * supplier data. It then validates the logged user, document type, document status, delivery type,
 * IVA rate and currency against the repository, and checks the estimated contract dates against
 * the project period. Only after every check passes does it build the document in Draft status
 * with its planned payments, hand it to the repository, commit through the unit of work, and
 * publish a created event. Any exception on the way is rewrapped into a single GeneralException at
 * the end.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCasesDTOs;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers
{
    /// <summary>
    /// Returns no value, so callers learn of a failure only through the exception thrown from
    /// Handle.
    /// </summary>
    public class ProjectSupplierLegalDocumentCreateInteractor :
        AsyncRequestHandler<ProjectSupplierLegalDocumentCreateInputPort>
    {
        /// <summary>
        /// The repository serves both the validation lookups and the Create call. The commit
        /// happens separately, through _unitOfWork.SaveChangesAsync, after Create has been called.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        /// <summary>
        /// All three dependencies are stored as given, with no null checks, so a missing
        /// registration only shows up when Handle runs.
        /// </summary>
        public ProjectSupplierLegalDocumentCreateInteractor(ITelnelorRepository repository,
            IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// The checks run in a fixed order and the first failing one decides which message is
        /// thrown. For example, an unknown project-supplier id is reported even if the currency is
        /// also invalid.
        /// </summary>
        protected override async Task Handle(ProjectSupplierLegalDocumentCreateInputPort request,
            CancellationToken cancellationToken)
        {
            // Every exception thrown inside this block is caught and rewrapped at the bottom,
            // including the specific validation GeneralExceptions below.
            try
            {
                //See if the entity has a valid ProjectSupplier
                var currentProjectSupplier = await _repository.SingleOrDefault<ProjectSupplier>(
                    p => p.Id ==
                        request.SupplierLegalDocument.ProjectSupplierId,
                    new IncludeSpecificationBase<ProjectSupplier>(x => x.Project),
                    new IncludeSpecificationBase<ProjectSupplier>(x => x.Supplier)
                );
                // Project and Supplier are included in the query above because the status check
                // and the date range checks read Project.EntityStatus, StartDate and
                // EstimatedEndDate. The status check accepts only Approved, Draft, Rejected and
                // ApprovedWithException.
                if (currentProjectSupplier == null)
                    throw new GeneralException("El identificador de la relación proveedor/proyecto no es válido");
                
                //Project State must allow adding supplier information
                if (currentProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Approved &&
                    currentProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Draft &&
                    currentProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Rejected &&
                    currentProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException)
                    throw new GeneralException(
                        $"El proyecto se encuentra en estado " +
                            $"{currentProjectSupplier.Project.EntityStatus.GetDescription()} y no se le puede agregar información de proveedor");                                 

                //See if the logged user is active
                User currentLoggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId
                                                                                                && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)
                );
                // The user lookup and the three catalog lookups below skip rows whose status is
                // Deleted, while the currency lookup accepts only status Active.
                if (currentLoggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");                

                //Validate Values of LegalDocumentType
                var legalDocumentTypeToAssign = await _repository.SingleOrDefault<LegalDocumentType>(p => 
                                                                                        p.Id == request.SupplierLegalDocument.LegalDocumentTypeId
                                                                                        && p.Status != GeneralStatusEnum.Deleted);
                // The document type, document status and delivery type lookups each match by id
                // and skip rows with status Deleted. A row that is merely inactive still passes.
                if (legalDocumentTypeToAssign == null)
                    throw new GeneralException("El tipo de documento no es válido.");

                //Validate LegalDocumentStatus
                var legalDocumentStatus = await _repository.SingleOrDefault<LegalDocumentStatus>(p => 
                                                                                        p.Id == request.SupplierLegalDocument.LegalDocumentStatusId
                                                                                        && p.Status != GeneralStatusEnum.Deleted);
                // The loaded LegalDocumentStatus entity, not just its id, is assigned to the new
                // document.
                if (legalDocumentStatus == null)
                    throw new GeneralException("El status del documento legal no es válido.");


                //Validate DeliveryType
                var deliveryType = await _repository.SingleOrDefault<SupplierDeliveryType>(x => 
                                                                                        x.Id == request.SupplierLegalDocument.DeliveryTypeId
                                                                                        && x.Status != GeneralStatusEnum.Deleted);
                // Only the existence of the delivery type is checked here. The new entity is given
                // DeliveryTypeId straight from the request rather than the loaded object.
                if (deliveryType == null)
                    throw new GeneralException("El tipo de entrega del documento legal no es válido.");

                //Validate IVARate
                var ivaRate = await _repository.Search<IVARate>(p => p.RateValue == request.SupplierLegalDocument.IVARate);
                // The IVA rate is validated by value, not by id. The check passes if any IVARate
                // row has a RateValue equal to the requested rate, whatever that row's status. The
                // request value itself is then copied onto the document.
                if (!ivaRate.Any())
                    throw new GeneralException("La taza de IVA no es válida.");

                //Validate Status of CurrencyType
                CurrencyType currencyTypeToAssign = await _repository.FirstOrDefault<CurrencyType>(c => c.Status == GeneralStatusEnum.Active &&
                                                                                        c.Id == request.SupplierLegalDocument.CurrencyTypeId);
                // The currency is the only catalog lookup that requires status Active. The date
                // checks that follow run only for dates that are present, and they compare the raw
                // request values against the project period. So a start date of the project's last
                // day at 10:00 is rejected when EstimatedEndDate is that day at midnight, even
                // though the stored value would be truncated with .Date.
                if (currencyTypeToAssign == null)
                    throw new GeneralException("El tipo de moneda no es válido.");
                
                //Validate EstimatedStartDate
                if (request.SupplierLegalDocument.EstimatedStartDate != null &&
                    (request.SupplierLegalDocument.EstimatedStartDate < currentProjectSupplier.Project.StartDate ||
                     request.SupplierLegalDocument.EstimatedStartDate > currentProjectSupplier.Project.EstimatedEndDate))
                    throw new GeneralException("La fecha estimada de inicio del contrato no es válida. Debe estar dentro del periodo del proyecto");

                //Validate EstimatedEndDate
                if (request.SupplierLegalDocument.EstimatedEndDate != null &&
                    (request.SupplierLegalDocument.EstimatedEndDate < currentProjectSupplier.Project.StartDate ||
                     request.SupplierLegalDocument.EstimatedEndDate > currentProjectSupplier.Project.EstimatedEndDate))
                    throw new GeneralException("La fecha estimada de fin del contrato no es válida. Debe estar dentro del periodo del proyecto");

                //Validate EstimatedStartDate and EstimatedEndDate relationship
                if (request.SupplierLegalDocument.EstimatedStartDate != null &&
                    request.SupplierLegalDocument.EstimatedEndDate != null &&
                    request.SupplierLegalDocument.EstimatedStartDate > request.SupplierLegalDocument.EstimatedEndDate)
                    throw new GeneralException("La fecha fin del contrato debe ser mayor a la de inicio del contrato");


                //Create the new entity
                ProjectSupplierLegalDocument newProjectSupplierLegalDocument = new ProjectSupplierLegalDocument
                {
                    ProjectSupplier = currentProjectSupplier,
                    LegalDocumentType = legalDocumentTypeToAssign,
                    Folio = request.SupplierLegalDocument.Folio,
                    LegalDocumentStatus = legalDocumentStatus,
                    Notes = request.SupplierLegalDocument.Notes,
                    RegisterDate = request.SupplierLegalDocument.RegisterDate.Date,
                    IVARate = request.SupplierLegalDocument.IVARate,
                    OtherTaxesRate = request.SupplierLegalDocument.OtherTaxesRate,
                    DocumentAmount = request.SupplierLegalDocument.DocumentAmount,
                    CurrencyType = currencyTypeToAssign,
                    Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Draft,
                    IsRefundable = request.SupplierLegalDocument.IsRefundable,
                    EstimatedStartDate = request.SupplierLegalDocument.EstimatedStartDate?.Date,
                    EstimatedEndDate = request.SupplierLegalDocument.EstimatedEndDate?.Date,
                    DeliveryTypeId = request.SupplierLegalDocument.DeliveryTypeId,
                    SupplierPayments = request.SupplierLegalDocument.SupplierPayments.Select(p =>
                       new ProjectSupplierPayment
                       {
                           Month = p.Month,
                           Year = p.Year,
                           Concept = p.Concept,
                           SubTotal = p.SubTotal,
                           Comments = p.Comments,
                           Period = $"{p.Year}{p.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                           Status = BELROREN.Domain.Enums.PaymentStatusEnum.Planned
                       }).ToList()
                };

                //Add the new Entity
                await _repository.Create(newProjectSupplierLegalDocument);

                // The entity saved here has status Draft and one Planned payment per request item.
                // Each payment's Period is the year followed by the month number left-padded to
                // two digits: if GetMonthInt returns 3 for the upper-cased month name, Year 2024
                // gives "202403".
                await _unitOfWork.SaveChangesAsync();
                // The event is published only after the commit, so handlers see the saved
                // document. If publishing fails, the document remains saved while the caller still
                // receives the wrapped exception. Employee was included in the user lookup so that
                // FullName can be read here.
                await _mediator.Publish(new ProjectSupplierLegalDocumentCreatedEvent(
                                currentLoggedUser.Employee.FullName, newProjectSupplierLegalDocument), cancellationToken);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message string is passed on, under a general
                // creation-failure message. For a validation failure, that string is the specific
                // reason thrown above.
                throw new GeneralException("Error al crear un documento legal al proveedor", ex.Message);
            }
        }

    }
}
