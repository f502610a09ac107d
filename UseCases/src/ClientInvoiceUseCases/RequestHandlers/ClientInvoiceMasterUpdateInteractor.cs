/*
 * Updates the header of an existing client invoice or invoice request. It loads the invoice with
 * its address country, both report sections with their projects and staff, and its recognizances.
 * It then checks that the record exists, its status, a comment rule and the caller's permission
 * before changing any field. Each changed catalog reference is validated and written onto the
 * loaded entity; a new client business also replaces the client data, and free fields are copied
 * last. One SaveChangesAsync persists everything, then a ClientInvoiceMasterUpdateEvent is
 * published with the caller's full name.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value: the repository serves every read, the unit of work
    /// saves once, and the mediator publishes the follow-up event.
    /// </summary>
    public class ClientInvoiceMasterUpdateInteractor : AsyncRequestHandler<ClientInvoiceMasterUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceMasterUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(ClientInvoiceMasterUpdateInputPort request, CancellationToken cancellationToken)
        {
            // Everything, including the validation failures thrown below, runs inside this try, so
            // every error leaves the handler through the single catch at the end.
            try
            {
                // The includes feed later steps: the address country is needed for the zero-IVA
                // comment rule, and the section projects with their staff lists for the permission
                // check.
                var clientInvoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                    p => p.Id == request.ClientInvoice.Id,
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.ClientLegalAddress.Country),
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section1,
                        ThenIncludes = { d => (d as FinancialReportSection1).Project, d => (d as Project).StaffList }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section2,
                        ThenIncludes = { d => (d as FinancialReportSection2).Project, d => (d as Project).StaffList }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Recognizances)
                );
                if (clientInvoice == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Only Draft, Requested and RequestRejected records may be edited; any other
                // status stops the update before the caller is even looked up.
                if (clientInvoice.Status != InvoiceStatusEnum.Draft
                    && clientInvoice.Status != InvoiceStatusEnum.Requested
                    && clientInvoice.Status != InvoiceStatusEnum.RequestRejected)
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
                // The country is read from the address already stored, before any client business
                // change below. For example, blank comments, stored CountryId 2 and a requested
                // IvaRate of 0 throw; the same request with any non-blank comment passes.
                if (string.IsNullOrWhiteSpace(request.ClientInvoice.Comments)
                    && clientInvoice.ClientLegalAddress.CountryId == 2
                    && request.ClientInvoice.IvaRate == 0M)
                {
                    throw new GeneralException("Debe especificar comentarios para taza de IVA 0% en un cliente de Costa Rica");
                }
                // Users with status Deleted are treated as missing. Employee profile and extension are
                // loaded for the permission check.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    }
                );
                // A missing user id and a user marked Deleted both end here.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // Access is denied only when every condition holds: the caller is not the
                // requester, the profile is not "Admin", and no project in Section1 or Section2 is
                // either in the caller's business unit or staffed by the caller. A staff row
                // counts when FromDate is on or before today and either ToDate is today or later
                // or the project's estimated end has passed. For example, FromDate last month,
                // ToDate last week and an estimated end yesterday still counts. With both sections
                // empty, a non-admin non-requester is denied.
                if (clientInvoice.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin"
                    && clientInvoice.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
                    && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)))
                    && clientInvoice.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
                    && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))))
                {
                    throw new GeneralException("No tiene permiso para modificar el registro");
                }
                // Each catalog lookup runs only when the value differs from the stored one. An
                // unchanged id is kept even if its catalog row has since become inactive. Rows
                // with status Deleted are treated as not valid.
                if (clientInvoice.SatPaymentTypeId != request.ClientInvoice.SatPaymentTypeId)
                {
                    var paymentType = await _repository.SingleOrDefault<SatPaymentType>(t => t.Id == request.ClientInvoice.SatPaymentTypeId && t.Status != GeneralStatusEnum.Deleted);
                    if (paymentType == null)
                    {
                        throw new GeneralException("El tipo de pago no es válido");
                    }
                    clientInvoice.SatPaymentTypeId = paymentType.Id;
                }
                if (clientInvoice.SatPaymentMethodId != request.ClientInvoice.SatPaymentMethodId)
                {
                    var paymentMethod = await _repository.SingleOrDefault<SatPaymentMethod>(t => t.Id == request.ClientInvoice.SatPaymentMethodId && t.Status != GeneralStatusEnum.Deleted);
                    if (paymentMethod == null)
                    {
                        throw new GeneralException("El método de pago no es válido");
                    }
                    clientInvoice.SatPaymentMethodId = paymentMethod.Id;
                }
                if (clientInvoice.SatCfdiUsageId != request.ClientInvoice.SatCfdiUsageId)
                {
                    var usage = await _repository.SingleOrDefault<SatCfdiUsage>(t => t.Id == request.ClientInvoice.SatCfdiUsageId && t.Status != GeneralStatusEnum.Deleted);
                    if (usage == null)
                    {
                        throw new GeneralException("El uso de CFDi no es válido");
                    }
                    clientInvoice.SatCfdiUsageId = usage.Id;
                }
                if (clientInvoice.CurrencyTypeId != request.ClientInvoice.CurrencyTypeId)
                {
                    // Currency is stricter than the other catalogs: only status Active is accepted, not
                    // merely not Deleted.
                    var currency = await _repository.FirstOrDefault<CurrencyType>(
                        p => p.Status == GeneralStatusEnum.Active && p.Id == request.ClientInvoice.CurrencyTypeId);
                    if (currency == null)
                    {
                        throw new GeneralException("El tipo de moneda no es válido");
                    }
                    clientInvoice.CurrencyTypeId = currency.Id;
                }
                // The rate is checked by value, not by id: any IVARate row whose RateValue equals
                // the requested rate makes it valid, and the requested decimal itself is stored.
                if (clientInvoice.IvaRate != request.ClientInvoice.IvaRate)
                {
                    var rates = await _repository.Search<IVARate>(p => p.RateValue == request.ClientInvoice.IvaRate);
                    if (rates.Count == 0)
                    {
                        throw new GeneralException("La taza de IVA es inválida.");
                    }
                    clientInvoice.IvaRate = request.ClientInvoice.IvaRate;
                }
                if (clientInvoice.TelnelorIssuerId != request.ClientInvoice.TelnelorIssuerId)
                {
                    var issuer = await _repository.SingleOrDefault<TelnelorIssuer>(t => t.Id == request.ClientInvoice.TelnelorIssuerId && t.Status != GeneralStatusEnum.Deleted);
                    if (issuer == null)
                    {
                        throw new GeneralException("El emisor no es válido");
                    }
                    clientInvoice.TelnelorIssuerId = issuer.Id;
                }
                // A different business id triggers a lookup without a status filter. The
                // business's address, commercial name and RFC are then copied onto the invoice, so
                // those fields follow the new business rather than the request.
                if (clientInvoice.ClientBusinessId != request.ClientInvoice.ClientBusinessId
                    && (clientInvoice.Status == InvoiceStatusEnum.Draft || clientInvoice.Status == InvoiceStatusEnum.Requested || clientInvoice.Status == InvoiceStatusEnum.RequestRejected)
                )
                {
                    var business = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.ClientBusiness>(cb => cb.Id == request.ClientInvoice.ClientBusinessId);
                    if (business == null)
                    {
                        throw new GeneralException("La razón social del cliente no es válida");
                    }
                    clientInvoice.ClientBusinessId = business.Id;
                    clientInvoice.ClientLegalAddress = business.Address;
                    clientInvoice.ClientName = business.CommercialName;
                    clientInvoice.ClientRfc = business.RFC;
                    // Sections and recognizances loaded above are set to null on the entity when
                    // the client business changes.
                    clientInvoice.Section1 = null;
                    clientInvoice.Section2 = null;
                    clientInvoice.Recognizances = null;
                }
                // These three fields are copied without any lookup. Comments are trimmed, and a
                // null comment stays null through the null-conditional call.
                clientInvoice.OtherTaxesRate = request.ClientInvoice.OtherTaxesRate;
                clientInvoice.Comments = request.ClientInvoice.Comments?.Trim();
                clientInvoice.Period = request.ClientInvoice.Period;
                // All changes from the steps above are saved in this one call, so a validation
                // failure earlier leaves nothing persisted by this handler.
                await _unitOfWork.SaveChangesAsync();
                // Publishing happens only after the save returns without throwing; it passes the
                // updated entity and the caller's full name.
                await _mediator.Publish(new ClientInvoiceMasterUpdateEvent(clientInvoice, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Every exception is replaced by a GeneralException with a fixed message, with the
                // original message passed as the second argument, so callers see the same outer
                // message for validation and unexpected failures.
                throw new GeneralException($"Error al actualizar la factura o solicitud de factura", e.Message);
            }
        }
    }
}
