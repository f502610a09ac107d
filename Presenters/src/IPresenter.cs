/*
 * Output port that also exposes the formatted result through Content.
 */
using UseCases._Common.Ports;

namespace Presenters
{
    public interface IPresenter<TResponseType, out TFormatType> : IOutputPort<TResponseType> { public TFormatType Content { get; } }
}
