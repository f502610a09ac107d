/*
 * Lists suppliers whose Status is Active through the read-only repository. The result goes to the
 * request's own output port rather than being returned, so the handler's Task carries no value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MediatR;
using UseCases.SupplierUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Enums;

namespace UseCases.SupplierUseCases.RequestHandlers;

public class SupplierSimpleListInteractor : AsyncRequestHandler<SupplierSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public SupplierSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(SupplierSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Inactive and Deleted suppliers are both excluded, and an empty result is still
            // passed to the output port.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Status == GeneralStatusEnum.Active);
           
            request.OutputPort.Handle(list);
        }
        catch (Exception e)
        {
            // A failure in either the search or the output port surfaces as a GeneralException
            // carrying the caught message.
            throw new GeneralException("Error al listar proveedores", e.Message);
        }
    }


}
