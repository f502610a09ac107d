/*
 * Registers a new recognizance for a project once the logged user's profiles allow it and the
 * amount fits within what the project's approved client legal documents still leave unbilled. The
 * handler loads the user, project, client business, business unit and currency, then builds the
 * recognizance and converts it with the shared currency history. That same history also converts
 * the project's documents and the project's already counted recognizances. The availability check
 * runs in one currency, chosen from the counted recognizances. Only after it passes is the
 * recognizance saved, then a creation event is published and the result goes to the request's
 * output port.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases.RecognizanceUseCases.Requests;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using UseCases.RecognizanceUseCases.Notifications;
using BELROREN.Domain.Enums;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// A MediatR handler with no response value; the created entity reaches the caller only through
    /// request.OutputPort.
    /// </summary>
    public class RecognizanceCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<RecognizanceCreateInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        /// <summary>
        /// Each failed lookup or check throws, so nothing is saved or published unless every step
        /// before Create succeeds.
        /// </summary>
        protected override async Task Handle(RecognizanceCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The two include specifications both start from Employee: one loads its main
                // Profile, the other loads ExtraProfiles and each extra profile's Profile, so
                // every ShortName read below is available.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    [new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile
                        }
                    }]);
                // A deleted user is filtered out by the query, so it fails here the same way as an
                // unknown id.
                _ = loggedUser ?? throw new BELROREN.Domain.Exceptions.GeneralException("El usuario autenticado no es válido");
                List<string> profileList = [loggedUser.Employee.Profile.ShortName];
                profileList.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                // Access is granted if any profile, main or extra, is one of the three names; a
                // user whose only profiles are other names is refused.
                if (profileList.All(u => u != "Admin" &&
                                         u != "SubDirector" &&
                                         u != "NORVATEC_Financial_Controller"))
                {
                    throw new GeneralException("No tiene permiso para la acción solicitada");
                }

                // The loaded chain covers legal documents, their client payments, both financial
                // report sections with their invoice masters, and each document's currency type.
                var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.CreateData.ProjectId,
                    [new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                        {
                            p => (p as ProjectClientLegalDocument).ClientPayments,
                            p => (p as ProjectClientPayment).FinancialReportSection1,
                            p => (p as FinancialReportSection1).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                        {
                            p => (p as ProjectClientLegalDocument).ClientPayments,
                            p => (p as ProjectClientPayment).FinancialReportSection2,
                            p => (p as FinancialReportSection2).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes = { p => (p as ProjectClientLegalDocument).CurrencyType }
                    }
                ]);
                _ = project ?? throw new BELROREN.Domain.Exceptions.GeneralException("El proyecto no es válido");
                // Loaded without tracking and reused for every exchange conversion below, so the
                // project documents, the new recognizance, the existing recognizances and their
                // cancellation invoices all use the same rate list.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                project.SetClientDocAndPaymentsExchange(currencyTypeHistory);

                var clientBusiness = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.ClientBusiness>(cb => cb.Id == request.CreateData.ClientBusinessId);
                _ = clientBusiness ?? throw new BELROREN.Domain.Exceptions.GeneralException("La razón social del cliente no es válida");

                var businessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.CreateData.BusinessUnitId && t.Status != GeneralStatusEnum.Deleted);
                _ = businessUnit ?? throw new BELROREN.Domain.Exceptions.GeneralException("La unidad de negocio no es válida");

                // Unlike the business unit check, the currency must be Active rather than merely
                // not Deleted.
                var currencyType = await _repository.FirstOrDefault<CurrencyType>(c => c.Id == request.CreateData.CurrencyTypeId && c.Status == GeneralStatusEnum.Active);
                _ = currencyType ?? throw new BELROREN.Domain.Exceptions.GeneralException("El tipo de moneda no es válido.");

                // Both the currency id and the loaded CurrencyType entity are set, since
                // SetExchange further down works from this object before it is saved.
                Recognizance recognizance = new()
                {
                    ClientBusinessId = clientBusiness.Id,
                    Project = project,
                    BusinessUnitId = businessUnit.Id,
                    BusinessUnitName = businessUnit.Description,
                    CurrencyTypeId = currencyType.Id,
                    CurrencyType = currencyType,
                    RequestedByEmployeeId = loggedUser.EmployeeId
                };
                // Whitespace is trimmed; a null comment stays null.
                recognizance.Comments = request.CreateData.Comments?.Trim();
                recognizance.Amount = request.CreateData.Amount;
                recognizance.Period = request.CreateData.Period;
                // Local server time, not UTC.
                recognizance.RequestedDate = DateTime.Now;
                // A financial controller profile, whether main or extra, makes the request
                // request-approved at once. Admin and SubDirector create it as a draft.
                recognizance.Status = profileList.Any(u => u == "NORVATEC_Financial_Controller") ? RecognizanceStatusEnum.RequestApproved : RecognizanceStatusEnum.Draft;
                // Fills the converted amounts, such as AmountMxn and AmountUsd, that the
                // availability check compares.
                recognizance.SetExchange(currencyTypeHistory);

                // The sum covers recognizances sent onward and not rejected or canceled. Draft
                // requests, the two rejected states and Canceled are left out, so earlier
                // drafts do not reduce the room left for this one.
                var recognizances = await _repository.Search<Recognizance>(p => p.ProjectId == project.Id &&
                p.Status != RecognizanceStatusEnum.Draft &&
                p.Status != RecognizanceStatusEnum.RequestRejected &&
                p.Status != RecognizanceStatusEnum.Rejected &&
                p.Status != RecognizanceStatusEnum.Canceled,
                    [new IncludeSpecificationBase<Recognizance>
                    {
                        // Cancellations with their client invoices and the invoices' currency are
                        // needed because each invoice gets its own exchange conversion in the loop
                        // below.
                        Include = p => p.Cancellations,
                        ThenIncludes =
                        {
                            x => (x as RecognizanceCancellation).ClientInvoice,
                            x => (x as ClientInvoiceMaster).CurrencyType
                        }
                    },
                    new IncludeSpecificationBase<Recognizance>(p => p.CurrencyType)]);

                // Existing recognizances are converted again with the current history, so their
                // AmountMxn and AmountUsd match the basis of the new one.
                recognizances.ForEach(x => x.SetExchange(currencyTypeHistory));
                foreach (var item in recognizances.SelectMany(x => x.Cancellations))
                {
                    item.ClientInvoice.SetExchange(currencyTypeHistory);
                }

                // All returns true on an empty list, so a project with no counted recognizances
                // takes the Mxn branch.
                if (recognizances.All(p => p.CurrencyTypeId == 1))
                {
                    // Each counted recognizance adds its amount minus its cancellations that are
                    // Pending or Approved; null Cancellations count as zero.
                    var totalRecognizanceRegistered = recognizances.Sum(p => p.Amount - (p.Cancellations?.Where(c => c.Status == GenericFlowStatusEnum.Pending || c.Status == GenericFlowStatusEnum.Approved).Sum(c => c.Amount) ?? 0m));
                    // Only Approved legal documents provide coverage, through their unbilled Mxn
                    // totals; a null collection gives zero coverage.
                    var totalForCoverageRecognizance = project.ClientLegalDocuments?.Where(p => p.Status == GenericFlowStatusEnum.Approved).Sum(p => p.NotBilledTotalMxn) ?? 0m;

                    // Example: coverage 1000, one counted recognizance of 600 with a pending
                    // cancellation of 100, so registered is 500 and room is 500. An AmountMxn of
                    // 500 passes, because the test is strictly greater, and 501 throws.
                    if (recognizance.AmountMxn > (totalForCoverageRecognizance - totalRecognizanceRegistered))
                    {
                        throw new BELROREN.Domain.Exceptions.GeneralException("El monto excede la disponibilidad del proyecto");
                    }
                }
                else
                {
                    // Same rule as the other branch, but in Usd, including each cancellation's
                    // AmountUsd.
                    var totalRecognizanceRegistered = recognizances.Sum(p => p.AmountUsd - (p.Cancellations?.Where(c => c.Status == GenericFlowStatusEnum.Pending || c.Status == GenericFlowStatusEnum.Approved).Sum(c => c.AmountUsd) ?? 0m));
                    var totalForCoverageRecognizance = project.ClientLegalDocuments?.Where(p => p.Status == GenericFlowStatusEnum.Approved).Sum(p => p.NotBilledTotalUsd) ?? 0m;

                    if (recognizance.AmountUsd > (totalForCoverageRecognizance - totalRecognizanceRegistered))
                    {
                        throw new BELROREN.Domain.Exceptions.GeneralException("El monto excede la disponibilidad del proyecto");
                    }
                }

                // Saving comes before publishing, so event handlers run only after the
                // recognizance is persisted.
                await _repository.Create(recognizance);
                await _unitOfWork.SaveChangesAsync();

                // Carries the requester's full name along with the entity; the request's token is
                // passed to the publish.
                await _mediator.Publish(new RecognizanceCreatedEvent(recognizance, loggedUser.Employee.FullName), cancellationToken);

                request.OutputPort.Handle(recognizance);
            }
            catch (Exception ex)
            {
                // Every exception, including the validation and permission messages thrown above,
                // is rethrown as a GeneralException with a generic message, and the original text
                // is passed as the second argument.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al registrar un reconocimiento", ex.Message);
            }
        }
    }
}
