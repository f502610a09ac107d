/*
 * Contract through which interactors hand their results onward instead of returning them.
 */
namespace UseCases._Common.Ports;

public interface IOutputPort<TInteractorResponseType>
{
    void Handle(TInteractorResponseType response);
}
