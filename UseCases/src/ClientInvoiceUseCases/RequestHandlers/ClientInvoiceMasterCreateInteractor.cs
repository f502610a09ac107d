/*
 * Registers a client invoice request. It loads the logged-in user, then checks the client
 * business, SAT payment type, payment method, CFDI usage, currency, IVA rate and issuer in that
 * order, stopping with a GeneralException at the first one that fails. It then builds an invoice
 * master in Requested status from the loaded entities, saves it, publishes a creation event and
 * passes the invoice to the request's output port. Any exception along the way is rethrown as a
 * single GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using POCOEntities = BELROREN.Domain.POCOEntities;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Acts as a MediatR handler that returns nothing, so the caller gets the result only through
    /// the request's output port.
    /// </summary>
    public class ClientInvoiceMasterCreateInteractor : AsyncRequestHandler<ClientInvoiceMasterCreateInputPort>
    {

        #region Atributos

        /// <summary>
        /// Entities added with Create are written only when the unit of work saves them.
        /// </summary>
        readonly ITelnelorRepository _repository;
        readonly IUnitOfWork _unitOfWork;
        readonly IMediator _mediator;

        #endregion

        #region Constructores

        public ClientInvoiceMasterCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Each check awaits one repository query before the next, so the first invalid field stops
        /// the run before anything is written.
        /// </summary>
        protected override async Task Handle(ClientInvoiceMasterCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region Obtener usuario autenticado

                // Loads the user's Employee together with the user, because it becomes the
                // invoice's requester and supplies the name sent in the event.
                IncludeSpecificationBase<POCOEntities.User>[] commonUserIncludes = [new IncludeSpecificationBase<POCOEntities.User>(x => x.Employee)];

                // A user whose status is Deleted is treated as missing.
                var user = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, commonUserIncludes)
                    ?? throw new GeneralException($"El usuario autenticado no es válido");

                #endregion

                #region Validar que el cliente exista

                var clientBusiness = await _repository.SingleOrDefault<POCOEntities.Client.ClientBusiness>(cb => cb.Id == request.ClientInvoice.ClientBusinessId)
                    ?? throw new GeneralException("La razón social del cliente no es válida");

                // When the rate is zero and the client address has country id 2, comments are
                // required, and comments made only of whitespace are rejected.
                if (string.IsNullOrWhiteSpace(request.ClientInvoice.Comments) && clientBusiness.Address.CountryId == 2 && request.ClientInvoice.IvaRate == 0)
                    throw new GeneralException("Debe especificar comentarios para taza de IVA 0% en un cliente de Costa Rica");

                #endregion

                #region Validar que el tipo de pago sea válido

                var satPaymentType = await _repository.SingleOrDefault<POCOEntities.CatalogEntities.SatPaymentType>(t => t.Id == request.ClientInvoice.SatPaymentTypeId && t.Status != GeneralStatusEnum.Deleted)
                    ?? throw new GeneralException("El tipo de pago no es válido");

                #endregion

                #region Validar que el método de pago sea válido

                var satPaymentMethod = await _repository.SingleOrDefault<POCOEntities.CatalogEntities.SatPaymentMethod>(t => t.Id == request.ClientInvoice.SatPaymentMethodId && t.Status != GeneralStatusEnum.Deleted)
                    ?? throw new GeneralException("El método de pago no es válido");

                #endregion

                #region Validar que el uso de CFDI sea válido

                var satCfdiUsage = await _repository.SingleOrDefault<POCOEntities.CatalogEntities.SatCfdiUsage>(t => t.Id == request.ClientInvoice.SatCfdiUsageId && t.Status != GeneralStatusEnum.Deleted)
                    ?? throw new GeneralException("El uso de CFDi no es válido");

                #endregion

                #region Validar que el tipo de moneda sea válido

                // The currency must be Active, while the other catalogs only need to be not
                // Deleted. FirstOrDefault also accepts more than one match.
                var currencyType = await _repository.FirstOrDefault<POCOEntities.CatalogEntities.CurrencyType>(c => c.Status == GeneralStatusEnum.Active && c.Id == request.ClientInvoice.CurrencyTypeId)
                    ?? throw new GeneralException("El tipo de moneda es inválido.");

                #endregion

                #region Validación tasa de IVA

                // Any IVA catalog row with exactly this value makes the rate valid, whatever its
                // status. For example, 0.16 passes only if some row holds 0.16.
                if (!(await _repository.Search<POCOEntities.CatalogEntities.IVARate>(p => p.RateValue == request.ClientInvoice.IvaRate)).Any())
                    throw new GeneralException("La taza de IVA es inválida.");

                #endregion

                // Validar que el emisor sea válido
                var telnelorIssuer = await _repository.SingleOrDefault<POCOEntities.CatalogEntities.TelnelorIssuer>(t => t.Id == request.ClientInvoice.TelnelorIssuerId && t.Status != GeneralStatusEnum.Deleted)
                    ?? throw new GeneralException("El emisor no es válido");

                #region Registrar la solicitud de la factura

                // The client name and RFC are taken from the client business as it is when the
                // invoice is requested.
                POCOEntities.ClientInvoice.ClientInvoiceMaster invoice = new()
                {
                    ClientBusiness = clientBusiness,
                    ClientLegalAddress = clientBusiness.Address,
                    ClientName = clientBusiness.CommercialName,
                    ClientRfc = clientBusiness.RFC,
                    Comments = request.ClientInvoice.Comments?.Trim(),
                    CurrencyType = currencyType,
                    IvaRate = request.ClientInvoice.IvaRate,
                    OtherTaxesRate = request.ClientInvoice.OtherTaxesRate,
                    Period = request.ClientInvoice.Period,
                    RequestedByEmployee = user.Employee,
                    SatCfdiUsage = satCfdiUsage,
                    SatPaymentMethod = satPaymentMethod,
                    SatPaymentType = satPaymentType,
                    Status = InvoiceStatusEnum.Requested,
                    RequestedDate = DateTime.Now,
                    TelnelorIssuer = telnelorIssuer
                };

                await _repository.Create(invoice);
                // The invoice is saved before the event is published, so if publishing fails the
                // invoice stays stored even though the caller gets an error.
                await _unitOfWork.SaveChangesAsync();

                #endregion

                await _mediator.Publish(new ClientInvoiceMasterCreateEvent(invoice, user.Employee.FullName), cancellationToken);

                // This runs only after both the save and the publish have succeeded.
                request.OutputPort.Handle(invoice);
            }
            catch (Exception ex)
            {
                // Every failure, including the validation messages above, is wrapped in one
                // GeneralException, with the original message passed as the second argument.
                throw new GeneralException("Error al registrar la solicitud de factura", ex.Message);
            }
        }

        #endregion
    }
}
