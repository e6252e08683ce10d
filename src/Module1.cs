/*
 * Static helpers connect a native host to managed identity and logging code. They convert the
 * host's server, token and window enums into AccountController's nested enums, and map a logging
 * level onto both the shared trace source switch and its listener filter. They also turn native
 * SYSTEMTIME values into DateTime and handle a runner object. GetNativeHwnd calls the function
 * stored in the runner's buffer, ReleaseFunction clears that function, and delete frees unmanaged
 * memory.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Identity.Native.Interfaces;
using Identity.Native.Model;
using Identity.Native.Services;
using Identity.Product.Services;
using TechSmith.Logging;
using Color = System.Windows.Media.Color;

internal class Module1
{
    /// <summary>
    /// The low byte is red, the next byte is green and the third is blue; the top byte is ignored,
    /// so 0x00FF8000 gives R=0x00, G=0x80, B=0xFF.
    /// </summary>
    internal static Color ToMediaColor(int color)
    {
        return Color.FromRgb((byte)color, (byte)(color >> 8), (byte)(color >> 16));
    }

    /// <summary>
    /// Accepts 1 through 12799; zero, negatives and 12800 or more are rejected.
    /// </summary>
    internal static bool IsValidDimension(int dim)
    {
        return dim > 0 && dim < 12800;
    }

    /// <summary>
    /// Any value other than the five listed maps to Off, which disables tracing.
    /// </summary>
    internal static SourceLevels ToSourceLevels(LoggingLevel level)
    {
        switch (level)
        {
            case LoggingLevel.Critical:
                return SourceLevels.Critical;
            case LoggingLevel.Error:
                return SourceLevels.Error;
            case LoggingLevel.Warning:
                return SourceLevels.Warning;
            case LoggingLevel.Information:
                return SourceLevels.Information;
            case LoggingLevel.Verbose:
                return SourceLevels.Verbose;
        }
        return SourceLevels.Off;
    }

    internal static void InitializePackScheme()
    {
        Identity.Product.UI.Helpers.InitializePackScheme();
    }

    /// <summary>
    /// The switch decides which events the trace source emits, and the filter decides which of
    /// those the listener writes; both get the same level so they stay in step.
    /// </summary>
    internal static void ApplyLoggingLevel(LoggingLevel level)
    {
        SourceSwitch sourceSwitch = Log.Instance.TraceSource.Switch;
        sourceSwitch.Level = ToSourceLevels(level);
        TraceListener listener = Log.Instance.TraceListener;
        listener.Filter = new EventTypeFilter(ToSourceLevels(level));
    }

    /// <summary>
    /// Installs a plain SynchronizationContext on the calling thread, whose Post queues work to the
    /// thread pool instead of back to this thread.
    /// </summary>
    internal static void SetSynchronizationContext()
    {
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
    }

    /// <summary>
    /// Production and Staging map directly; every other value, not only Development, becomes
    /// Development.
    /// </summary>
    internal static AccountController.ServerEnum ToServerEnum(ServerEnum server)
    {
        if (server == ServerEnum.Production)
        {
            return AccountController.ServerEnum.Production;
        }
        return server == ServerEnum.Staging
            ? AccountController.ServerEnum.Staging
            : AccountController.ServerEnum.Development;
    }

    /// <summary>
    /// Any value other than AccessToken or RefreshToken becomes None.
    /// </summary>
    internal static AccountController.TokenEnum ToTokenEnum(TokenEnum token)
    {
        if (token == TokenEnum.AccessToken)
        {
            return AccountController.TokenEnum.AccessToken;
        }
        return token == TokenEnum.RefreshToken
            ? AccountController.TokenEnum.RefreshToken
            : AccountController.TokenEnum.None;
    }

    /// <summary>
    /// Any value other than the five listed becomes None.
    /// </summary>
    internal static AccountController.WindowEnum ToWindowEnum(WindowEnum wnd)
    {
        switch (wnd)
        {
            case WindowEnum.SignIn:
                return AccountController.WindowEnum.SignIn;
            case WindowEnum.CreateAccount:
                return AccountController.WindowEnum.CreateAccount;
            case WindowEnum.ForgotPassword:
                return AccountController.WindowEnum.ForgotPassword;
            case WindowEnum.AccountInfo:
                return AccountController.WindowEnum.AccountInfo;
            case WindowEnum.SignOut:
                return AccountController.WindowEnum.SignOut;
        }
        return AccountController.WindowEnum.None;
    }

    /// <summary>
    /// The services pointer is not read; only the level is applied, through the global Log
    /// instance.
    /// </summary>
    internal static unsafe void SetIdentityLoggingLevel(IdentityServices* services, LoggingLevel level)
    {
        ApplyLoggingLevel(level);
    }

    internal static bool IsEpoch(_SYSTEMTIME st)
    {
        // True only at the Unix epoch, 1970-01-01 00:00:00.000; the day of the week is not compared.
        return st.wYear == 1970 && st.wMonth == 1 && st.wDay == 1 && st.wHour == 0
            && st.wMinute == 0 && st.wSecond == 0 && st.wMilliseconds == 0;
    }

    /// <summary>
    /// The fields are used as given, so an out-of-range field makes the constructor throw
    /// ArgumentOutOfRangeException; wDayOfWeek is ignored and Kind is Unspecified.
    /// </summary>
    internal static DateTime ToManagedDateTime(_SYSTEMTIME st)
    {
        return new DateTime(st.wYear, st.wMonth, st.wDay, st.wHour, st.wMinute, st.wSecond, st.wMilliseconds);
    }

    /// <summary>
    /// Calls the pointer stored in the runner's buffer with the cdecl convention, so the buffer
    /// must still hold a function and this must not run after ReleaseFunction.
    /// </summary>
    internal static unsafe void* GetNativeHwnd(NativeHwndFunctionRunner* runner)
    {
        return ((delegate* unmanaged[Cdecl]<void*>)runner->Buffer.Function)();
    }

    internal static unsafe void ReleaseFunction(std.NativeBufferBase* buffer)
    {
        // Releases the function that the buffer holds; the runner's memory is freed by delete.
        buffer->Function = IntPtr.Zero;
    }

    /// <summary>
    /// The size argument is not used, since FreeHGlobal needs only the pointer.
    /// </summary>
    internal static unsafe void delete(void* memory, ulong size)
    {
        // The host allocates runners with Marshal.AllocHGlobal.
        Marshal.FreeHGlobal((IntPtr)memory);
    }
}

/// <summary>
/// Native object (64 bytes) through which the host hands in the function that returns its window
/// handle; it begins with the buffer that holds that function.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeHwndFunctionRunner
{
    /// <summary>
    /// Declared first so it sits at offset zero of the runner; no other bytes of the 64 are
    /// accessed here.
    /// </summary>
    internal std.NativeBufferBase Buffer;
}

namespace std
{
    internal struct NativeBufferBase
    {
        // The host's function: native, cdecl, no arguments, returns the window handle.
        internal IntPtr Function;
    }
}
