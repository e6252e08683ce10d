/*
 * Wraps native interface pointers in classes that implement the managed product callback and
 * content provider interfaces. Each wrapper records the pointers passed to its constructor in
 * private unsafe fields, and no code in these classes dereferences them.
 */
using System.Windows;

using Identity.Native.Services;
using Identity.Product.UI;

namespace Identity.Native.Interop.Callbacks
{
    class ProductCallbackInterop : global::Identity.Product.Services.IProductCallback {
        #region Constructor

        /// <summary>
        /// Pointers are kept exactly as given, with no null check, so a null pointer is stored
        /// unchanged.
        /// </summary>
        public unsafe ProductCallbackInterop(global::Identity.Native.Services.ManagedInterop* interop, global::Identity.Native.Interfaces.IProductCallback* callback) {
            m_interop   = interop;
            m_callback  = callback;
        }

        #endregion // Constructor

        #region Object Members (Fields)

        unsafe global::Identity.Native.Services.ManagedInterop* m_interop;
        unsafe global::Identity.Native.Interfaces.IProductCallback* m_callback;

        #endregion // Object Members (Fields)
    }

    class ContentProviderInterop : global::Identity.Product.UI.Interfaces.IContentProvider {
        #region Constructor

        public unsafe ContentProviderInterop(global::Identity.Native.Interfaces.IContentProvider* provider) {
            m_provider = provider;
        }

        #endregion // Constructor

        #region Object Members (Fields)

        unsafe global::Identity.Native.Interfaces.IContentProvider* m_provider;

        #endregion // Object Members (Fields)
    }
}
