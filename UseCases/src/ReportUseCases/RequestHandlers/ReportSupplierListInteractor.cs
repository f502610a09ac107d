/*
 * Builds the supplier report from suppliers whose status is not Deleted, optionally narrowed to
 * one category. Include specifications for Evaluations, SupplierCategory and Address.Country are
 * passed to the search. The result goes to the request's output port, and any failure is rethrown
 * as a GeneralException carrying the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases.ReportUseCases.Requests;
using BELROREN.Domain.Specifications;
using System;

namespace UseCases.ReportUseCases.RequestHandlers
{
    public class ReportSupplierListInteractor : AsyncRequestHandler<ReportSupplierListInputPort>
    {
        readonly ITelnelorReadRepository _repository;

        public ReportSupplierListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ReportSupplierListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A CategoryId of 0 turns the category filter off, so all non-deleted suppliers
                // match; a CategoryId of 3 keeps only suppliers whose SupplierCategoryId is 3.
                var list = await _repository.Search<Supplier>(specification: p => p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted &&
                (request.CategoryId == 0 || p.SupplierCategoryId == request.CategoryId
                ), new IncludeSpecificationBase<Supplier>(x => x.Evaluations), new IncludeSpecificationBase<Supplier>(x => x.SupplierCategory), new IncludeSpecificationBase<Supplier>(x => x.Address.Country));

                request.OutputPort.Handle(list);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al consultar el reporte", ex.Message);
            }
        }
    }
}
