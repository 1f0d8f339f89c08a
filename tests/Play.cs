using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh launch: no objects, empty prefs, the game's settings as shipped.
/// </summary>
public abstract class Play : IDisposable
{
    protected Play()
    {
        Engine.Reset();
        typeof(GlobalData).TypeInitializer.Invoke(null, null);
    }

    /// <summary>No script threw while the test ran.</summary>
    public void Dispose() => Assert.Empty(Engine.Exceptions);
}
