// Stand-in for the platform's dispatcher, which MAUI gets from a device's platform and which this
// machine has none of. It runs each piece of work at once on the calling thread. Only the tests
// and the example compile it in; an app on a device uses its platform's dispatcher.
using Microsoft.Maui.Dispatching;

namespace Stubs;

/// <summary>
/// Hands MAUI the same <see cref="ImmediateDispatcher"/> on every thread.
/// </summary>
public sealed class ImmediateDispatcherProvider : IDispatcherProvider
{
    static readonly ImmediateDispatcher Dispatcher = new();

    public IDispatcher? GetForCurrentThread() => Dispatcher;
}

/// <summary>
/// Runs dispatched work on the calling thread.
/// </summary>
public sealed class ImmediateDispatcher : IDispatcher
{
    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action) => throw new NotSupportedException();

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
}
