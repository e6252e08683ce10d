/*
 * Adapts a native product callback to the managed product callback interface by holding raw
 * pointers to it and to a ManagedInterop.
 */
using Identity.Native.Services;
using Identity.Product.Services.Interfaces;

namespace Interop
{
    unsafe class ProductCallbackInterop : Identity.Product.Services.Interfaces.IProductCallback
    {
        private ManagedInterop* m_interop;
        private Identity.Native.Interfaces.IProductCallback* m_callback;

        public ProductCallbackInterop(ManagedInterop* interop, Identity.Native.Interfaces.IProductCallback* callback)
        {
            // Both pointers are stored exactly as passed, and neither is checked for null here.
            m_interop = interop;
            m_callback = callback;
        }
    }
}
