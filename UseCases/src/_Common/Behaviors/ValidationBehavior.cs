/*
 * MediatR pipeline step that checks a request against every registered FluentValidation validator
 * before passing it on.
 */
using FluentValidation;
using MediatR;

namespace UseCases._Common.Behaviors;

/// <summary>
/// Runs every validator of the request before its handler; any failure throws a ValidationException.
/// </summary>
public class ValidationBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : IRequest<TResponse>
{
    /// <summary>
    /// Injected set of validators; when it is empty the request passes straight to next.
    /// </summary>
    private readonly IEnumerable<IValidator<TRequest>> _validators;

    public ValidationBehavior(IEnumerable<IValidator<TRequest>> validators)
    {
        _validators = validators;
    }

    public async Task<TResponse> Handle(TRequest request, CancellationToken cancellationToken, RequestHandlerDelegate<TResponse> next)
    {
        var context = new ValidationContext<TRequest>(request);
        // All validators start at once on one shared context and are all awaited, so every failure
        // is gathered, not just the first.
        var results = await Task.WhenAll(_validators.Select(v => v.ValidateAsync(context, cancellationToken)));
        var failures = results.SelectMany(r => r.Errors).Where(f => f != null).ToList();
        if (failures.Count != 0)
        {
            throw new ValidationException(failures);
        }
        return await next();
    }
}
