/*
 * Updates the amount and comments of one recognizance cancellation, found by its recognizance and
 * invoice ids, after several validations. The handler loads the record with its invoice lines and
 * recognizance, then checks the record's status and the logged user's profiles. It then checks two
 * ceilings: the recognizance amount across invoices, and the invoice total across recognizances.
 * Changes are saved through the unit of work, and only then is an updated event published through
 * the mediator. Any failure, including the validation exceptions raised here, is rethrown as one
 * general update exception carrying the inner message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceCancellationUseCases.Notifications;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers
{
    public class RecognizanceCancellationUpdateInteractor : AsyncRequestHandler<RecognizanceCancellationUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public RecognizanceCancellationUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(RecognizanceCancellationUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The includes load the invoice currency and its Section1 lines, which give the
                // invoice total later, and the recognizance with its currency, whose amount is the
                // balance ceiling. If no record matches the id pair, it is rejected on the next
                // line.
                var recognizanceCancellation = await _repository.SingleOrDefault<RecognizanceCancellation>(p => p.RecognizanceId == request.UpdateData.RecognizanceId && p.ClientInvoiceId == request.UpdateData.InvoiceId, new IncludeSpecificationBase<RecognizanceCancellation>[] 
                {
                    new IncludeSpecificationBase<RecognizanceCancellation>() { Include = p => p.ClientInvoice, ThenIncludes = { p => (p as ClientInvoiceMaster).CurrencyType } },
                    new IncludeSpecificationBase<RecognizanceCancellation>() { Include = p => p.ClientInvoice, ThenIncludes = { p => (p as ClientInvoiceMaster).Section1 } },
                    new IncludeSpecificationBase<RecognizanceCancellation>() { Include = p => p.Recognizance, ThenIncludes = { p => (p as Recognizance).CurrencyType } },
                });
                if (recognizanceCancellation == null) { throw new GeneralException("El registro no existe"); }
                // Only approved records are locked; draft and pending ones go on to the profile
                // checks.
                if (recognizanceCancellation.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Approved) { throw new GeneralException("El registro tiene un status que no permite la acción"); }
                // Deleted users are filtered out so they fail the null check below. The includes
                // load the main profile and each extra profile for the permission list.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>[] 
                {
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { p => (p as Employee).Profile } },
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { p => (p as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } },
                });
                if (loggedUser == null) { throw new GeneralException("El usuario autenticado no es válido"); }
                // The main profile comes first and the extra profiles are appended. One matching
                // name is enough, so an extra profile can grant access that the main one lacks.
                var loggedUserProfiles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                loggedUserProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                if (loggedUserProfiles.All(u => u != "Admin" && u != "SubDirector" && u != "PMLeader" && u != "NORVATEC_Financial_Controller")) { throw new GeneralException("No tiene permiso para la acción solicitada"); }
                // Pending records take a narrower set of profiles than draft ones; approved
                // records were already rejected above.
                if (recognizanceCancellation.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending)
                {
                    if (loggedUserProfiles.All(r => r != "Admin" && r != "NORVATEC_Financial_Controller")) { throw new GeneralException("No tiene permisos para la acción solicitada"); }
                }
                // Every cancellation of this recognizance, on any invoice, feeds the balance check
                // below.
                var activeRecognizanceCancellations = await _repository.Search<RecognizanceCancellation>(p => p.RecognizanceId == request.UpdateData.RecognizanceId);
                // Balance check: amounts already accepted or approved against other invoices plus
                // the new amount may not exceed the recognizance amount. Draft cancellations and
                // this invoice's own record are left out. Example: recognizance 1000, others 700,
                // new 300 passes; new 301 fails.
                if(activeRecognizanceCancellations.Where(c => c.ClientInvoiceId != recognizanceCancellation.ClientInvoiceId && (c.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending || c.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Approved)).Sum(p => p.Amount) + request.UpdateData.Amount > recognizanceCancellation.Recognizance.Amount) { throw new GeneralException("El monto a cancelar excede el disponible del reconocimiento"); }
                // The amount and comments change before the invoice check, but nothing is
                // persisted unless execution reaches SaveChangesAsync.
                recognizanceCancellation.Amount = request.UpdateData.Amount;
                // A null comment stays null; otherwise surrounding whitespace is removed.
                recognizanceCancellation.Comments = request.UpdateData.Comments?.Trim();
                // Loads all cancellations on this invoice, with their recognizances, to pick the
                // currency fields and sum what the invoice already covers.
                var currentfinancialReportRecognizanceCancellations = await _repository.Search<RecognizanceCancellation>(p => p.ClientInvoiceId == request.UpdateData.InvoiceId, new IncludeSpecificationBase<RecognizanceCancellation>(p => p.Recognizance));
                // If every recognizance on the invoice has currency type id 1, the MXN fields are
                // compared. A single other id switches the whole check to the USD fields. An empty
                // list takes this branch, since All is true for no elements.
                if(currentfinancialReportRecognizanceCancellations.All(p => p.Recognizance.CurrencyTypeId == 1))
                {
                    // Cancellations of other recognizances are summed and this record's own value
                    // is added, so its previous value is not counted. Example: others 400 plus
                    // this 300 gives 700; against invoice lines totalling 650, the update fails.
                    var recognizanceCancellationAmount = currentfinancialReportRecognizanceCancellations.Where(p => p.RecognizanceId != recognizanceCancellation.RecognizanceId).Sum(p => p.Amount);
                    var recognizanceAmount = recognizanceCancellation.AmountMxn;
                    var financialReportAmount = recognizanceCancellation.ClientInvoice.Section1.Sum(p => p.AmountMxn);
                    if(recognizanceCancellationAmount + recognizanceAmount > financialReportAmount) { throw new GeneralException("Se ha excedido el total de la factura"); }
                }
                else
                {
                    // The same rule in USD: the others' AmountUsd plus this record's AmountUsd,
                    // against the sum of the invoice lines' AmountUsd.
                    var recognizanceCancellationAmountUsd = currentfinancialReportRecognizanceCancellations.Where(p => p.RecognizanceId != recognizanceCancellation.RecognizanceId).Sum(p => p.AmountUsd);
                    var recognizanceAmountUsd = recognizanceCancellation.AmountUsd;
                    var financialReportAmountUsd = recognizanceCancellation.ClientInvoice.Section1.Sum(p => p.AmountUsd);
                    if(recognizanceCancellationAmountUsd + recognizanceAmountUsd > financialReportAmountUsd) { throw new GeneralException("Se ha excedido el total de la factura"); }
                }
                // Saving comes after every check, so a failed check writes nothing.
                await _unitOfWork.SaveChangesAsync();
                // Publishing happens only after the save returns, with the updated record and the
                // employee's full name. An error here is still wrapped by the catch below, even
                // though the data is already saved.
                await _mediator.Publish(new RecognizanceCancellationUpdatedEvent(recognizanceCancellation, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex) { throw new GeneralException("Error al actualizar la cancelación del reconocimiento", ex.Message); }
        }
    }
}
