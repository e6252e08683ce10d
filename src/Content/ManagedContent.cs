/*
 * Holds a headline, body text, an image and a flag saying whether the image sits above the
 * headline, as plain settable properties behind IContent. Nothing is checked or derived, so a
 * value reads back exactly as it was set, and null is allowed for every reference property.
 */
using Identity.Product.UI.Interfaces;

namespace Content {
    internal class ManagedContent : IContent {
        string _headline;
        string _body;
        global::System.Windows.Media.ImageSource _image;
        /// <summary>
        /// The flag crosses to native code as a single byte (U1) rather than the default four-byte
        /// Win32 BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        bool _imageAboveHeadline;
        public virtual string Headline {
            get {
                return _headline; }
            set {
                _headline = value; } }
        public virtual string BodyText {
            get {
                return _body; }
            set {
                _body = value; } }
        public virtual global::System.Windows.Media.ImageSource Image {
            get {
                return _image; }
            set {
                _image = value; } }
        /// <summary>
        /// The getter's return and the setter's parameter use the same one-byte marshaling as the
        /// backing field, so the flag keeps one native representation.
        /// </summary>
        public virtual bool ImageAboveHeadline {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return _imageAboveHeadline; }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                _imageAboveHeadline = value; } }
        public ManagedContent() {
            
        } } }
