/*
 * Serializable Android barcode text box that passes a new TextBox to BarcodeTextBoxAbstract's
 * constructor and leaves all behaviour to that base class.
 */
using System.Xml.Serialization;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Tools;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("BarcodeTextBox", Namespace = "", IsNullable = false)]
    public class BarcodeTextBox : BarcodeTextBoxAbstract
    {
        public BarcodeTextBox() : base(new TextBox())
        { }
    }
}
