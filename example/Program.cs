// Plays the native host's part: hands Security its native values and pointers, and prints what comes back.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Identity.Native.Interfaces;
using Identity.Native.Model;
using Identity.Native.Services;
using Identity.Native.Util;
using Identity.Product.UI.Interfaces;
using TechSmith.Logging;

/// <summary>
/// Plays the native host's part against Security: it passes native SYSTEMTIME values to
/// MarshalWrapper, sets the logging level through Module1 and then writes one event above that
/// level and one below it, and maps three native enums to their managed twins. It then puts a
/// managed delegate into unmanaged memory as a host window function and reads the handle back
/// through a converter. Finally it builds the callback and content-provider interop objects from
/// addresses of local native structs and hands them on as the product library's interfaces.
/// </summary>
unsafe class Program
{
    /// <summary>
    /// Cdecl marshaling means the pointer made from this delegate can be called the way a native
    /// caller would call it, which is how the runner's Buffer.Function gets called.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate IntPtr HwndFunction();

    static void Main()
    {
        var time = new _SYSTEMTIME { wYear = 2026, wMonth = 12, wDay = 14, wHour = 9, wMinute = 30 };
        var epoch = new _SYSTEMTIME { wYear = 1970, wMonth = 1, wDay = 1 };
        Console.WriteLine("IsEpoch(2026-12-14 09:30): " + MarshalWrapper.IsEpoch(time));
        Console.WriteLine("ToManagedDateTime: " + MarshalWrapper.ToManagedDateTime(time).ToString("yyyy-MM-dd HH:mm:ss.fff"));
        Console.WriteLine("IsEpoch(1970-01-01): " + MarshalWrapper.IsEpoch(epoch));

        IdentityServices services;
        // Only the address of the local is passed. C# lets & take the address of a variable that
        // is not definitely assigned and treats it as assigned afterwards.
        Module1.SetIdentityLoggingLevel(&services, LoggingLevel.Warning);
        // Log.Instance is one shared trace source, so the Warning level just set decides which of
        // these two events the console listener writes.
        Log.Instance.TraceSource.TraceEvent(TraceEventType.Warning, 1, "a warning (written)");
        Log.Instance.TraceSource.TraceEvent(TraceEventType.Information, 2, "an information event (not written)");

        Console.WriteLine("ToServerEnum(Staging): " + Module1.ToServerEnum(ServerEnum.Staging));
        Console.WriteLine("ToTokenEnum(RefreshToken): " + Module1.ToTokenEnum(TokenEnum.RefreshToken));
        Console.WriteLine("ToWindowEnum(AccountInfo): " + Module1.ToWindowEnum(WindowEnum.AccountInfo));

        HwndFunction window = () => new IntPtr(0x5A5A);
        // The runner lives in unmanaged memory, outside the GC heap. No FreeHGlobal follows here;
        // the message after the using block puts that release in the converter's Dispose.
        var runner = (NativeHwndFunctionRunner*)Marshal.AllocHGlobal(64);
        runner->Buffer.Function = Marshal.GetFunctionPointerForDelegate(window);
        using (var converter = new NativeToManagedHwndFunctionConverter(runner))
        {
            // The returned delegate is called at once, and ToString("X") prints the handle 0x5A5A
            // as "0x5A5A".
            Console.WriteLine("window handle: 0x" + converter.ConvertToDelegate()().ToString("X"));
        }
        Console.WriteLine("converter disposed, runner freed");
        // GetFunctionPointerForDelegate does not keep the delegate reachable. Without this call,
        // the GC could collect the delegate before the converter calls through the pointer.
        GC.KeepAlive(window);

        ManagedInterop interop;
        IAuthenticationEvents authentication;
        Identity.Native.Interfaces.IUnlocker unlock;
        Identity.Native.Interfaces.ITrialManager trial;
        IUserActions actions;
        Identity.Native.Interfaces.IContentProvider provider;
        // One object is built from five native pointers and is passed below four times.
        var callbacks = new Interop.ProductCallbackInterop(&interop, &authentication, &unlock, &trial, &actions);
        Hand(callbacks, callbacks, callbacks, callbacks, new Interop.ContentProviderInterop(&provider));
    }

    /// <summary>
    /// These parameters use the product library's interface types, so the call from Main compiles
    /// only if the interop classes implement them. The method just prints the concrete type names.
    /// </summary>
    static void Hand(Identity.Product.UI.Interfaces.IUnlocker unlocker, Identity.Product.UI.Interfaces.ITrialManager trialManager,
        IUserAction userAction, IAccountListener accountListener, Identity.Product.UI.Interfaces.IContentProvider contentProvider)
    {
        Console.WriteLine("callbacks handed on as IUnlocker, ITrialManager, IUserAction, IAccountListener: " + unlocker.GetType().FullName);
        Console.WriteLine("content provider handed on as IContentProvider: " + contentProvider.GetType().FullName);
    }
}
