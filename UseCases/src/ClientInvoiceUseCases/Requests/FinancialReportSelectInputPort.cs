/*
 * Request carrying an invoice id and an IOutputPort typed for one ClientInvoiceMaster, since
 * IRequest here returns nothing.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record FinancialReportSelectInputPort(int InvoiceId, IOutputPort<ClientInvoiceMaster> OutputPort) : IRequest;
