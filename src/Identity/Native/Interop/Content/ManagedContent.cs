/*
 * Implements the content interface as a plain managed object whose headline, body text and image
 * properties each read and write their own backing field.
 */
using System.Windows;
using System.Windows.Media;

using Identity.Native.Interfaces;
using Identity.Native.Services;
using Identity.Product.UI;
using Identity.Product.UI.Interfaces;

namespace Identity.Native.Interop.Content {
    class ManagedContent : global::Identity.Product.UI.Interfaces.IContent
    {
        #region Object Members (Fields)

        string _headline;
        string _body;
        ImageSource _image;

        #endregion // Object Members (Fields)

        #region IContent Members

        /// <summary>
        /// The properties are virtual, so a derived class can override them; until a value is set,
        /// each returns null.
        /// </summary>
        public virtual string Headline { get { return _headline; } set { _headline = value; } }

        public virtual string BodyText { get { return _body; } set { _body = value; } }

        public virtual ImageSource Image { get { return _image; } set { _image = value; } }

        #endregion // IContent Members
    }
}
