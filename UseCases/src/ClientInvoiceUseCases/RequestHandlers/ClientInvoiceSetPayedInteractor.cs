/*
 * Marks a delivered client invoice as paid. It loads the invoice with the client payment of every
 * row in both sections, then checks that it exists, that its status is Delivered, that the
 * logged-in user holds an allowed profile, and that a payment date is set. Only after all checks
 * pass does it set each payment and the invoice to Paid, save through the unit of work, and
 * publish a notification. Any exception raised along the way comes out as a GeneralException.
 */
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Moves a client invoice from Delivered to Paid and approves every client payment in
    /// both sections.
    /// </summary>
    public class ClientInvoiceSetPayedInteractor : AsyncRequestHandler<ClientInvoiceSetPayedInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceSetPayedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceSetPayedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each row's ClientPayment is eagerly loaded through ThenIncludes so the loops
                // further down can change its status without touching a null navigation.
                var entity = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                    p => p.Id == request.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>[]
                    {
                        new IncludeSpecificationBase<ClientInvoiceMaster>
                        {
                            Include = p => p.Section1,
                            ThenIncludes = new List<System.Linq.Expressions.Expression<Func<object, object>>>
                            {
                                p => (p as FinancialReportSection1).ClientPayment,
                            }
                        },
                        new IncludeSpecificationBase<ClientInvoiceMaster>
                        {
                            Include = p => p.Section2,
                            ThenIncludes = new List<System.Linq.Expressions.Expression<Func<object, object>>>
                            {
                                p => (p as FinancialReportSection2).ClientPayment
                            }
                        }
                    }
                );
                //Valido que exista el registro
                if (entity is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                //el status del registro debe ser search_status.pending_offsets
                if (entity.Status != InvoiceStatusEnum.Delivered)
                {
                    throw new GeneralException("La factura tiene un status que no permite la acción");
                }
                //Valido permisos
                var LoggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = new List<System.Linq.Expressions.Expression<Func<object, object>>>
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = new List<System.Linq.Expressions.Expression<Func<object, object>>>
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile,
                        }
                    }

                );
                // The user lookup skips users whose status is Deleted, so a deleted account ends
                // up here as well as an unknown id.
                if(LoggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // The main profile and each extra profile come from the two Employee includes
                // above, so both ThenInclude chains are needed for this list to be complete.
                List<string> Profiles = new List<string>() { LoggedUser.Employee.Profile.ShortName };
                Profiles.AddRange(LoggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                // The comparison is exact and case-sensitive, and any one match among main or
                // extra profiles is enough; for example, a main profile "Sales" with an extra
                // profile "Admin" passes.
                if (!Profiles.Any(u => u == "Admin" || u == "Acc_Rec_Payable"))
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }

                // The null check comes first, so the lifted comparison only sees a value; a
                // default-like date such as year 1 is below 1990 and is rejected as missing.
                if (entity.PaymentDate is null
                    || entity.PaymentDate?.Year < 1990)
                {
                    throw new GeneralException("Debe especificar la fecha de pago de la factura");
                }

                // Payment statuses change only after every validation has passed, so a rejected
                // request modifies none of the loaded entities.
                foreach(var item in entity.Section1)
                {
                    item.ClientPayment.Status = PaymentStatusEnum.Paid;
                }
                foreach (var item in entity.Section2)
                {
                    item.ClientPayment.Status = PaymentStatusEnum.Paid;
                }

                //Actualizo el status de la factura
                entity.Status = InvoiceStatusEnum.Paid;
                // The invoice status and all payment statuses are changed before this one save
                // call.
                await _unitOfWork.SaveChangesAsync();

                // The event is published only after the save completes; it carries the updated
                // invoice and the employee's full name.
                await _mediator.Publish(new ClientInvoiceSetPayedEvent(entity, LoggedUser.Employee.FullName), cancellationToken);
                entity = null;
                LoggedUser = null;
            }
            catch (Exception ex)
            {
                // Validation exceptions thrown above are also caught here, so their message ends
                // up as the second argument of this wrapping GeneralException.
                throw new GeneralException("Error al actualizar la factura del cliente como pagada", ex.Message);
            }
        }
    }
}
