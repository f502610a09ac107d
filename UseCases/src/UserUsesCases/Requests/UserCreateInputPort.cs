/*
 * MediatR request with the creator's name, UserCreateData and an output port typed for one User.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.User;

namespace UseCases.UserUsesCases.Requests;

public record UserCreateInputPort(string CreatedByName, UserCreateData UserData, IOutputPort<User> OutputPort) : IRequest;
