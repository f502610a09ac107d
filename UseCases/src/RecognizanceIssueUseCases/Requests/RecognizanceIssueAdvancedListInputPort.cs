/*
 * MediatR request with no response value; carries a recognizance id and an output port typed for a
 * sequence of Issue entities.
 */
using MediatR;
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;


namespace UseCases.RecognizanceIssueUseCases.Requests;

	public record RecognizanceIssueAdvancedListInputPort  (int RecognizanceId, IOutputPort<IEnumerable<Issue>> OutputPort): IRequest;
