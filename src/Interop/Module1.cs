/*
 * Managed wrappers that implement UI and service interfaces and hold raw pointers to native
 * objects. ContentProviderInterop and ProductCallbackInterop store the pointers given to their
 * constructors unchanged. MarshalWrapper forwards SYSTEMTIME conversions to Module1.
 * NativeToManagedHwndFunctionConverter owns a native function runner. It hands out a Func<IntPtr>
 * that asks Module1 for a window handle through that runner, and frees the runner on Dispose.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace Interop {
    internal sealed class ContentProviderInterop : Identity.Product.UI.Interfaces.IContentProvider {
        /// <summary>
        /// Nothing in this class frees this pointer, so the native object must outlive the wrapper.
        /// </summary>
        unsafe Identity.Native.Interfaces.IContentProvider* m_provider;
        public unsafe ContentProviderInterop(Identity.Native.Interfaces.IContentProvider* provider) {
            m_provider = provider; } } }
namespace Interop {
    internal sealed class ProductCallbackInterop : Identity.Product.UI.Interfaces.IUnlocker, Identity.Product.UI.Interfaces.ITrialManager, Identity.Product.UI.Interfaces.IUserAction, Identity.Product.UI.Interfaces.IAccountListener {
        unsafe Identity.Native.Services.ManagedInterop* _interop;
        unsafe Identity.Native.Interfaces.IAuthenticationEvents* _authorizationCallback;
        unsafe Identity.Native.Interfaces.IUnlocker* _unlockCallback;
        unsafe Identity.Native.Interfaces.ITrialManager* _trialCallback;
        unsafe Identity.Native.Interfaces.IUserActions* _userActionCallback;
        /// <summary>
        /// Each pointer is stored as given, with no null checks, so any callback may be null as far
        /// as this constructor is concerned.
        /// </summary>
        public unsafe ProductCallbackInterop(Identity.Native.Services.ManagedInterop* interop, Identity.Native.Interfaces.IAuthenticationEvents* callback, Identity.Native.Interfaces.IUnlocker* unlock_callback, Identity.Native.Interfaces.ITrialManager* trial_manager_callback, Identity.Native.Interfaces.IUserActions* userActions_callback) {
            _interop = interop;
            _authorizationCallback = callback;
            _unlockCallback = unlock_callback;
            _trialCallback = trial_manager_callback;
            _userActionCallback = userActions_callback; } } }
namespace Interop {
    internal sealed class WindowFactoryInterop : Identity.Product.UI.Interfaces.IWindowFactory {
        public Identity.Product.UI.Interfaces.IWindow GetWindow(Identity.Product.UI.Interfaces.WindowType type) {
            return null; }
        public WindowFactoryInterop() {
            
        } } }
namespace Interop {
    internal class ServerAccessInterop : Identity.Product.Services.Interfaces.IServerAccess {
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Available() {
            return true; }
        public virtual System.Threading.Tasks.Task<Identity.Product.Services.Model.Token> GetTokenAsync(Identity.Product.Services.Model.UserProfile profile) {
            return null; }
        public virtual System.Threading.Tasks.Task<Identity.Product.Services.Model.Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier) {
            return null; }
        public virtual System.Threading.Tasks.Task<Identity.Product.Services.Model.User> GetUserAsync(Identity.Product.Services.Model.UserProfile profile) {
            return null; }
        public virtual System.Threading.Tasks.Task<Identity.Product.Services.Model.Survey> GetSurveyAsync(Identity.Product.Services.Model.ProductData product, Identity.Product.Services.Model.UserProfile profile) {
            return null; }
        public virtual System.Threading.Tasks.Task<bool> SendSurveyAsync(Identity.Product.Services.Model.ProductData product, Identity.Product.Services.Model.UserProfile profile, [MarshalAs(UnmanagedType.U1)] bool optUserIntoEmailMarketing) {
            return null; }
        public virtual void GetAccessToken(Identity.Product.Services.Model.UserProfile profile) {
            
        }
        public ServerAccessInterop() {
            
        } } }
namespace Identity {
namespace Native {
namespace Util {
    /// <summary>
    /// Static pass-through to Module1's SYSTEMTIME helpers; the private constructor means it is
    /// never instantiated.
    /// </summary>
    public sealed class MarshalWrapper {
        /// <summary>
        /// The result crosses to native callers as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEpoch(_SYSTEMTIME st) {
            return Module1.IsEpoch(st); }
        public static DateTime ToManagedDateTime(_SYSTEMTIME st) {
            return Module1.ToManagedDateTime(st); }
        MarshalWrapper() {
            
        } } } } }
namespace Identity {
namespace Native {
namespace Util {
    /// <summary>
    /// Takes ownership of the runner pointer passed in; only Dispose frees it.
    /// </summary>
    internal sealed class NativeToManagedHwndFunctionConverter : IDisposable {
        unsafe NativeHwndFunctionRunner* _functionRunner;
        public unsafe NativeToManagedHwndFunctionConverter(NativeHwndFunctionRunner* functionRunner) {
            _functionRunner = functionRunner; }
        /// <summary>
        /// Releases the runner through Module1 before deleting it, then clears the field. A second
        /// call finds null and skips both steps, so calling Dispose twice frees nothing twice.
        /// </summary>
        unsafe void ReleaseFunctionRunner() {
            var functionRunner = _functionRunner;
            if (functionRunner != null) {
                Module1.ReleaseFunction((std.NativeBufferBase*)functionRunner);
                Module1.delete(functionRunner, 64ul); }
            _functionRunner = null;
            // Keeps this object reachable until the native release and delete have finished.
            GC.KeepAlive(this); }
        /// <summary>
        /// The returned delegate is bound to this instance. It re-reads the runner pointer on every
        /// call, so it reflects a later Dispose.
        /// </summary>
        public Func<IntPtr> ConvertToDelegate() {
            return ToManagedType; }
        /// <summary>
        /// Wraps the native handle in an IntPtr. KeepAlive holds this object reachable until after
        /// the native call has read the pointer.
        /// </summary>
        unsafe IntPtr ToManagedType() {
            var hwnd = new IntPtr(Module1.GetNativeHwnd(_functionRunner));
            GC.KeepAlive(this);
            return hwnd; }
        /// <summary>
        /// Only the disposing path releases the runner; passing false frees nothing.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseFunctionRunner(); } }
        /// <summary>
        /// Releases the runner, then tells the runtime to skip finalization for this object.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this); } } } } }
