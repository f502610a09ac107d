/*
 * Maps use-case failures to an HTTP 400 answer: a GeneralException supplies Title and Detail
 * itself, and a FluentValidation ValidationException gets a fixed Title with all its error
 * messages joined by spaces as Detail.
 */
using BELROREN.Domain.Exceptions;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace WebApi;

/// <summary>
/// Turns the exceptions that use cases throw into a 400 answer that carries their messages.
/// </summary>
public class UseCaseExceptionFilter : IExceptionFilter
{
    public void OnException(ExceptionContext context)
    {
        ProblemDetails? problem = context.Exception switch
        {
            GeneralException ex => new ProblemDetails { Title = ex.Message, Detail = ex.Detail },
            ValidationException ex => new ProblemDetails
            {
                Title = "La solicitud no es válida",
                Detail = string.Join(" ", ex.Errors.Select(e => e.ErrorMessage))
            },
            _ => null
        };
        // Any other exception is left unhandled, so the framework's default error handling still
        // applies to it.
        if (problem is null) return;
        problem.Status = StatusCodes.Status400BadRequest;
        context.Result = new ObjectResult(problem) { StatusCode = problem.Status };
        context.ExceptionHandled = true;
    }
}
