// Stand-in of Syncfusion SfPdfViewer for Xamarin.Android: a read-only viewer that loads a PDF document
// (checked for its PDF header; a password-protected document is refused with ArgumentNullException, as the
// real viewer does) and keeps it until unloaded.
using System;
using System.IO;
using System.Text;
using Android.Content;
using Android.Widget;

namespace Syncfusion.SfPdfViewer.Android
{
    public enum PageViewMode
    {
        Default,
        PageByPage
    }

    public class Toolbar
    {
        public bool Enabled { get; set; } = true;
    }

    public class SfPdfViewer : FrameLayout
    {
        public SfPdfViewer(Context context)
            : base(context)
        {
        }

        public bool BookmarkNavigationEnabled { get; set; }

        public bool EnableFormFilling { get; set; }

        public bool EnableScrollHead { get; set; }

        public bool EnableDocumentLinkAnnotation { get; set; }

        public bool AllowHyperlinkNavigation { get; set; }

        public bool BookmarkPaneVisible { get; set; }

        public bool ShowPageNumber { get; set; }

        public PageViewMode PageViewMode { get; set; }

        public Toolbar Toolbar { get; } = new Toolbar();

        /// <summary>
        /// The loaded document, null when none is loaded.
        /// </summary>
        internal byte[] Document { get; private set; }

        public void LoadDocument(Stream stream)
        {
            byte[] content;
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                content = memory.ToArray();
            }
            stream.Dispose();
            var text = Encoding.ASCII.GetString(content);
            if (!text.StartsWith("%PDF-", StringComparison.Ordinal))
            {
                throw new InvalidDataException("The document is not a PDF document");
            }
            if (text.Contains("/Encrypt"))
            {
                throw new ArgumentNullException("password");
            }
            Document = content;
        }

        public void Unload()
        {
            Document = null;
        }
    }
}
