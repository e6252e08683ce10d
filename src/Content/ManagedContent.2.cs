using Identity.Product.UI.Interfaces;
using System.Windows.Media;

namespace Content
{
    /// <summary>
    /// Mutable holder for promotional headline, body text and image; every property is virtual so
    /// derived types can override them, and unset values stay null.
    /// </summary>
    internal class ManagedContent : IContent
    {
        private string _headline;
        private string _body;
        private ImageSource _image;

        public virtual string Headline
        {
            get { return _headline; }
            set { _headline = value; }
        }

        public virtual string BodyText
        {
            get { return _body; }
            set { _body = value; }
        }

        public virtual ImageSource Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }
}
