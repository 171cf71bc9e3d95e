/*
 * Draws a horizontal separator as an ImageView added to a DispatchLinearLayout parent. With no
 * computed background color, the view shows the embedded line image stretched to its bounds; with
 * a color, it is a solid block of that color. Its height comes from ComputedFixedHeight, with 1
 * when that is null, and the default bottom margin is overridden to 5.
 */
using System;
using System.Xml.Serialization;
using Android.Graphics;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.AndroidMobile.Tools.ExtensionMethods;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// A horizontal separator line
    /// </summary>
    [XmlRoot("HorizontalLine", Namespace = "", IsNullable = false)]
    public class HorizontalLine : HorizontalLineAbstract
    {
        #region Constants

        private const int ControlMarginBottom = 5;

        #endregion Constants

        protected override int DefaultMarginBottom => ControlMarginBottom;

        #region Methods

        [XmlIgnore]
        private ImageView control;

        [XmlIgnore] public override object RootControl => control;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            //Control creation

            var tempParent = parameters.ParentSystemDependentControl;

            if (!(tempParent is DispatchLinearLayout parentView))
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            //We don't want to attach a sub-parent otherwise we won't be able to view children controls when the parent is out of the form or in an inlineDisplayableGroup.
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                control = new ImageView(parentView.Context);

                if (ComputedBackgroundColor == null)
                {
                    control.SetImageBitmap(ImageTools.GetImage(TorreRix.Engine.EmbeddedMediasEnum.Line, parameters));
                    // FitXy stretches the image in both directions, so the line image spans the
                    // full width at the set height.
                    control.SetScaleType(ImageView.ScaleType.FitXy);
                }
                else
                {
                    var androidColor = ImageTools.GetColor(this.ComputedBackgroundColor);
                    // A color that ImageTools cannot convert gives a transparent line rather than
                    // an error.
                    control.SetBackgroundColor(androidColor.HasValue ? androidColor.Value : Color.Transparent);
                }

                // A fixed height of 3 gives a layout height of 3, and a null fixed height gives 1.
                control.LayoutParameters = this.GetLinearLayout(ComputedFixedHeight ?? 1);

                parentView.AddView(control);
            });

            if (!response.Succeeded)
                return response;

            return new WorkflowResponse(true);
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // DisposeControl receives the field by ref, on the UI thread.
            AndroidContext.Instance.RunOnUiThread(() => { FlowControl.DisposeControl(ref control); }).EnsureSuccess(dettachParameters);
        }
        #endregion
    }
}
