/*
 * Adds an issue to a project. The project and a non-deleted acting user must both exist, and the
 * new ProjectIssue records the user's employee full name as plain text before it is created and
 * saved.
 */
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.RequestHandlers;

public class ProjectIssueCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork) : AsyncRequestHandler<ProjectIssueCreateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    protected override async Task Handle(ProjectIssueCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            Project? project = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectId);
            if (project == null)
            {
                throw new GeneralException("El proyecto no es válido");
            }

            // Employee is included because RegisteredBy is filled from its FullName.
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no es válido");
            }

            // RegisteredBy stores the name as text, not as a link to the user.
            ProjectIssue projectIssue = new()
            {
                Description = request.ProjectIssue.Description,
                Project = project,
                RegisteredBy = loggedUser.Employee.FullName
            };

            await _repository.Create(projectIssue);

            await _unitOfWork.SaveChangesAsync();
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al registrar una nueva observación del proyecto", e.Message);
        }
    }
}
