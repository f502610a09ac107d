/*
 * Validates and applies an edit to an existing recognizance record, then saves it and announces
 * the change. Handle first resolves the logged-in user's profiles and rejects anyone without an
 * editing profile allowed for the record's status. It then replaces only the references whose Ids
 * changed, after loading and checking each new one, and overwrites comments, amount and period.
 * Exchange history is applied to the project, the edited record and the project's other active
 * records. A project-balance check runs before the single save and the event publication.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.RecognizanceUseCases.Notifications;
using UseCases.RecognizanceUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR calls this handler for each RecognizanceUpdateInputPort request; it returns no value
    /// and signals every failure by throwing GeneralException.
    /// </summary>
    public class RecognizanceUpdateInteractor : AsyncRequestHandler<RecognizanceUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public RecognizanceUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Steps run in a fixed order: permissions, reference changes, field overwrite, exchange,
        /// balance check, save, publish. Nothing is written before the balance check passes, so a
        /// rejected request leaves no changes saved by this handler.
        /// </summary>
        protected override async Task Handle(RecognizanceUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // An inactive or unknown user yields null. The includes load the employee's main
                // profile and each extra profile's Profile, which the permission checks below read
                // by ShortName.
                var authenticatedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).ExtraProfiles,
                            p => (p as EmployeeExtraProfile).Profile
                        }
                    });

                if (authenticatedUser is null) throw new GeneralException("El usuario autenticado no es válido");

                // Project and CurrencyType are loaded with the record because both can be replaced
                // below and are used by SetExchange.
                var recognizance = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>(p => p.Id == request.UpdateData.Id,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>(x => x.Project),
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>(x => x.CurrencyType));

                if (recognizance is null) throw new GeneralException("El registro no es válido");

                // The list always starts with the main profile, so it is never empty. The extra
                // profiles are added to it, and any one of them can grant access.
                var acceptedProfilesToEdit = new List<string>
                {
                    authenticatedUser.Employee.Profile.ShortName
                };
                acceptedProfilesToEdit.AddRange(authenticatedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // All succeeds only when no profile matches any of the three names, so at least
                // one editing profile is required before the status-specific rules below.
                if (acceptedProfilesToEdit.All(u => u is not "Admin" and not "SubDirector" and not "NORVATEC_Financial_Controller"))
                    throw new GeneralException("No tiene permiso para la acción solicitada");

                // Draft and canceled records can only be edited by Admin or SubDirector.
                // Approved records can only be edited by Admin or NORVATEC_Financial_Controller. Any
                // other status passes with any of the three profiles.
                if (recognizance.Status is RecognizanceStatusEnum.Draft or RecognizanceStatusEnum.Canceled)
                {
                    if (acceptedProfilesToEdit.All(r => r is not "Admin" and not "SubDirector"))
                        throw new GeneralException("No tiene permiso para la acción solicitada");
                }

                if (recognizance.Status is RecognizanceStatusEnum.Approved)
                {
                    if (acceptedProfilesToEdit.All(r => r is not "Admin" and not "NORVATEC_Financial_Controller"))
                        throw new GeneralException("No tiene permiso para la acción solicitada");
                }

                // The client business is looked up only when the Id changes. Unlike the business
                // unit lookup, this one does not filter on status.
                if (recognizance.ClientBusinessId != request.UpdateData.ClientBusinessId)
                {
                    var clientBusiness = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.ClientBusiness>(cb => cb.Id == request.UpdateData.ClientBusinessId,
                        Array.Empty<IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Client.ClientBusiness>>());

                    if (clientBusiness is null) throw new GeneralException("La razón social del cliente no es válida");

                    recognizance.ClientBusinessId = clientBusiness.Id;
                }

                // The business unit must not be inactive. Its Description is copied into
                // BusinessUnitName so the stored name follows the new Id.
                if (recognizance.BusinessUnitId != request.UpdateData.BusinessUnitId)
                {
                    var businessUnit = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit>(t => t.Id == request.UpdateData.BusinessUnitId && t.Status != GeneralStatusEnum.Inactive,
                        Array.Empty<IncludeSpecificationBase<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit>>());

                    if (businessUnit is null) throw new GeneralException("La unidad de negocio no es válida");

                    recognizance.BusinessUnitId = businessUnit.Id;
                    recognizance.BusinessUnitName = businessUnit.Description;
                }

                // The project is always loaded, even when its Id is unchanged, because the balance
                // check needs its legal documents. The includes reach their payments, the invoice
                // masters of both financial report sections and each document's currency.
                var project = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(p => p.Id == request.UpdateData.ProjectId,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                        {
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument).ClientPayments,
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectClientPayment).FinancialReportSection1,
                            p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                        {
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument).ClientPayments,
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectClientPayment).FinancialReportSection2,
                            p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                        {
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument).CurrencyType
                        }
                    });

                if (project is null) throw new GeneralException("El proyecto no es válido");

                // Every non-inactive history entry is loaded once without tracking and reused for
                // the project, the edited record, the other records and the cancellation invoices.
                var currencyTypeHistory =
                    await _repository.SearchNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Inactive,
                        Array.Empty<IncludeSpecificationBase<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>>());

                // This runs before NotBilledTotalMxn and NotBilledTotalUsd are read in the balance
                // check.
                project.SetClientDocAndPaymentsExchange(currencyTypeHistory);
                
                // Only the Project navigation is replaced here, and the ProjectId property is not
                // assigned directly. The object loaded above is reused, so no second lookup is
                // needed.
                if (recognizance.ProjectId != request.UpdateData.ProjectId)
                    recognizance.Project = project;

                // The new currency must have Active status, which is stricter than the
                // not-inactive filters used elsewhere in this method.
                if (recognizance.CurrencyTypeId != request.UpdateData.CurrencyTypeId)
                {
                    var currencyType = await _repository.FirstOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(c => c.Id == request.UpdateData.CurrencyTypeId && c.Status == GeneralStatusEnum.Active,
                        Array.Empty<IncludeSpecificationBase<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>>());

                    if (currencyType is null)
                        throw new GeneralException("El tipo de moneda no es válido.");

                    recognizance.CurrencyTypeId = currencyType.Id;
                    recognizance.CurrencyType = currencyType;
                }

                // A null comment stays null. Amount and Period are always overwritten, even when
                // they are unchanged.
                recognizance.Comments = request.UpdateData.Comments?.Trim();
                recognizance.Amount = request.UpdateData.Amount;
                recognizance.Period = request.UpdateData.Period;

                // This is called after Amount and CurrencyType are set and before AmountMxn or
                // AmountUsd are compared in the balance check.
                recognizance.SetExchange(currencyTypeHistory);

                // Only records still holding project balance are loaded: Draft,
                // Canceled, RequestRejected and Rejected are excluded. The record being edited can be in
                // this set, and it is skipped later by Id so its old amount is not counted against
                // its new one.
                var recognizances = await _repository.Search<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>(p => p.ProjectId == project.Id && p.Status != RecognizanceStatusEnum.Draft &&
                    p.Status != RecognizanceStatusEnum.Canceled && p.Status != RecognizanceStatusEnum.RequestRejected && p.Status != RecognizanceStatusEnum.Rejected,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>
                    {
                        Include = p => p.Cancellations,
                        ThenIncludes =
                        {
                            x => (x as BELROREN.Domain.POCOEntities.ClientInvoice.RecognizanceCancellation).ClientInvoice,
                            x => (x as BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster).CurrencyType
                        }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>(p => p.CurrencyType));

                // The other records and their cancellation invoices get the same history, so every
                // amount compared in the check uses one exchange source.
                recognizances.ForEach(r => r.SetExchange(currencyTypeHistory));
                foreach (var cancellation in recognizances.SelectMany(x => x.Cancellations))
                    cancellation.ClientInvoice.SetExchange(currencyTypeHistory);

                // If any loaded record has a CurrencyTypeId other than 1, the check uses the Usd
                // amounts. An empty set makes All true and takes this branch. Pending and approved
                // cancellations are subtracted from each other record's amount. Example: one other
                // record of 700 with a pending cancellation of 100 is counted as 600 assigned.
                // With 1000 not billed on approved documents, 400 remains, so an AmountMxn of 450
                // throws and exactly 400 passes.
                if (recognizances.All(p => p.CurrencyTypeId == 1))
                {
                    var assignedMxn = recognizances.Where(p => p.Id != recognizance.Id)
                        .Sum(p => p.Amount - p.Cancellations?.Where(c => c.Status is GenericFlowStatusEnum.Pending or GenericFlowStatusEnum.Approved)
                                                              .Sum(c => c.Amount)) ?? 0;
                    
                    // Only legal documents with Approved status add to the available amount. A
                    // null document collection gives 0, so any positive amount throws.
                    var availableMxn = project.ClientLegalDocuments?.Where(p => p.Status == GenericFlowStatusEnum.Approved).Sum(p => p.NotBilledTotalMxn) ?? 0;

                    if (recognizance.AmountMxn > availableMxn - assignedMxn)
                        throw new GeneralException("El monto excede la disponibilidad del proyecto");
                }
                else
                {
                    // The same calculation as the branch above is repeated with the Usd fields:
                    // other records' AmountUsd minus their pending and approved cancellations.
                    var assignedUsd = recognizances.Where(p => p.Id != recognizance.Id)
                        .Sum(p => p.AmountUsd - p.Cancellations?.Where(c => c.Status is GenericFlowStatusEnum.Pending or GenericFlowStatusEnum.Approved)
                                                                .Sum(c => c.AmountUsd)) ?? 0;

                    var availableUsd = project.ClientLegalDocuments?.Where(p => p.Status == GenericFlowStatusEnum.Approved).Sum(p => p.NotBilledTotalUsd) ?? 0;

                    if (recognizance.AmountUsd > availableUsd - assignedUsd)
                        throw new GeneralException("El monto excede la disponibilidad del proyecto");
                }

                // The save runs only after every permission, reference and balance check has
                // passed.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the updated record and the editor's full name. It is published
                // after the save, so an exception in a handler comes after the changes are
                // written.
                await _mediator.Publish(new RecognizanceUpdateEvent(recognizance, authenticatedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Every exception is rethrown as a GeneralException with a general update message,
                // including the validation GeneralExceptions thrown above. The original
                // exception's message is passed as the second argument.
                throw new GeneralException("Error al actualizar el registro de reconocimiento", e.Message);
            }
        }
    }
}
