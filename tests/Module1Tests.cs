/*
 * Checks Module1's static helpers, MarshalWrapper's SYSTEMTIME handling and the window-function
 * converter, with native pointers taken from unassigned locals and AllocHGlobal. Log.Instance is
 * one process-wide object, so the logging level set in one test stays in effect for every test
 * that runs after it. The synchronization-context test runs its call on a new thread, which starts
 * with no context, and leaves the runner's own thread unchanged. Each enum test checks named
 * values and also an undefined value, 99, to show the fallback.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Identity.Native.Model;
using Identity.Native.Services;
using Identity.Native.Util;
using Identity.Product.Services;
using TechSmith.Logging;
using Xunit;

public unsafe class Module1Tests
{
    /// <summary>
    /// These five values pin the range to 1 through 12799 inclusive: each end is accepted, and
    /// zero, a negative number and 12800 are rejected.
    /// </summary>
    [Fact]
    public void IsValidDimensionAcceptsOneThrough12799()
    {
        Assert.True(Module1.IsValidDimension(1));
        Assert.True(Module1.IsValidDimension(12799));
        Assert.False(Module1.IsValidDimension(0));
        Assert.False(Module1.IsValidDimension(-5));
        Assert.False(Module1.IsValidDimension(12800));
    }

    [Fact]
    public void SetIdentityLoggingLevelSetsSwitchAndListenerFilter()
    {
        IdentityServices services;
        Module1.SetIdentityLoggingLevel(&services, LoggingLevel.Warning);
        Assert.Equal(SourceLevels.Warning, Log.Instance.TraceSource.Switch.Level);
        // The listener must carry an EventTypeFilter for this cast to work. The test expects both
        // the source switch and the listener filter to be set to the same level.
        Assert.Equal(SourceLevels.Warning, ((EventTypeFilter)Log.Instance.TraceListener.Filter).EventType);
        // An undefined level such as 99 is expected to turn logging off rather than throw.
        Assert.Equal(SourceLevels.Off, Module1.ToSourceLevels((LoggingLevel)99));
    }

    [Fact]
    public void NativeEnumsMapToTheirTwinsAndFallBack()
    {
        Assert.Equal(AccountController.ServerEnum.Production, Module1.ToServerEnum(ServerEnum.Production));
        Assert.Equal(AccountController.ServerEnum.Staging, Module1.ToServerEnum(ServerEnum.Staging));
        // An unknown server value falls back to Development. An unknown token or window value
        // falls back to None, as the next lines expect.
        Assert.Equal(AccountController.ServerEnum.Development, Module1.ToServerEnum((ServerEnum)99));
        Assert.Equal(AccountController.TokenEnum.AccessToken, Module1.ToTokenEnum(TokenEnum.AccessToken));
        Assert.Equal(AccountController.TokenEnum.RefreshToken, Module1.ToTokenEnum(TokenEnum.RefreshToken));
        Assert.Equal(AccountController.TokenEnum.None, Module1.ToTokenEnum((TokenEnum)99));
        Assert.Equal(AccountController.WindowEnum.ForgotPassword, Module1.ToWindowEnum(WindowEnum.ForgotPassword));
        Assert.Equal(AccountController.WindowEnum.SignOut, Module1.ToWindowEnum(WindowEnum.SignOut));
        Assert.Equal(AccountController.WindowEnum.None, Module1.ToWindowEnum((WindowEnum)99));
    }

    [Fact]
    public void PackUriParsesAfterInitializePackScheme()
    {
        Module1.InitializePackScheme();
        // Without the pack scheme registered, this Uri would not parse; once it is, the ",,,"
        // authority is skipped and the path is "/a.png".
        Assert.Equal("/a.png", new Uri("pack://application:,,,/a.png").AbsolutePath);
    }

    [Fact]
    public void SetSynchronizationContextGivesTheThreadAContext()
    {
        SynchronizationContext context = null;
        // The context is read on the same thread that set it, since Current belongs to each
        // thread. It is checked only after Join, so the captured variable has been written by
        // then.
        var thread = new Thread(() => { Module1.SetSynchronizationContext(); context = SynchronizationContext.Current; });
        thread.Start();
        thread.Join();
        Assert.NotNull(context);
    }

    [Fact]
    public void MarshalWrapperRecognisesTheEpochAndConvertsTimes()
    {
        // wDayOfWeek is 4 for Thursday, the weekday of 1 January 1970 counted from Sunday as 0.
        // The test expects the epoch to be recognised with that field filled in.
        var epoch = new _SYSTEMTIME { wYear = 1970, wMonth = 1, wDay = 1, wDayOfWeek = 4 };
        var time = new _SYSTEMTIME { wYear = 2026, wMonth = 12, wDay = 14, wHour = 9, wMinute = 30, wSecond = 15, wMilliseconds = 250 };
        Assert.True(MarshalWrapper.IsEpoch(epoch));
        Assert.False(MarshalWrapper.IsEpoch(time));
        // Seconds and milliseconds must carry over too: 15 seconds and 250 ms become DateTime's 15
        // and 250.
        Assert.Equal(new DateTime(2026, 12, 14, 9, 30, 15, 250), MarshalWrapper.ToManagedDateTime(time));
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate IntPtr HwndFunction();

    [Fact]
    public void ConverterReturnsTheHostHandleAndReleasesOnce()
    {
        HwndFunction function = () => new IntPtr(0x1234);
        var runner = (NativeHwndFunctionRunner*)Marshal.AllocHGlobal(64);
        runner->Buffer.Function = Marshal.GetFunctionPointerForDelegate(function);
        var converter = new NativeToManagedHwndFunctionConverter(runner);
        Assert.Equal(new IntPtr(0x1234), converter.ConvertToDelegate()());
        converter.Dispose();
        // A second Dispose is expected not to throw, which is the "once" in the test name.
        converter.Dispose();
        // This keeps the delegate reachable until after its function pointer has been called
        // through the converter.
        GC.KeepAlive(function);
    }
}
