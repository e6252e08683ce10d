/*
 * Adapts a native content provider to the managed UI content provider interface by holding a raw
 * pointer to it.
 */
using Identity.Product.UI.Interfaces;
using Identity.Native.Interfaces;
using System.Windows.Controls;

namespace Interop
{
    unsafe class ContentProviderInterop : Identity.Product.UI.Interfaces.IContentProvider
    {
        private Identity.Native.Interfaces.IContentProvider* m_provider;

        public ContentProviderInterop(Identity.Native.Interfaces.IContentProvider* provider)
        {
            // The pointer is stored as passed, with no null check.
            m_provider = provider;
        }
    }
}
