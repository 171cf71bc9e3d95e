/*
 * Shows a workflow image as an Android ImageView inside a DispatchLinearLayout parent. Attach
 * reads the image type and, for Aucun, succeeds with no view and a null control field. Otherwise
 * it builds the view on the UI thread, wires the click handlers, loads the bitmap, sets padding,
 * layout and background, and adds the view to the parent. Dettach, SetActiveState and RootControl
 * all work on that same field, so they must allow it to be null.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Xml.Serialization;

namespace TorreRix.AndroidMobile.Controls
{
  [XmlRoot("Image", Namespace = "", IsNullable = false)]
  [XmlInclude(typeof(EmbeddedMediasEnum))]
  public class ImageControl : ImageAbstract
  {
    /// <summary>
    /// Control sur lequel l'image sera affichée
    /// </summary>
    [XmlIgnore]
    private ImageView control;


    public override IWorkflowResponse Attach(AttachParameters parameters)
    {
      object parent = parameters.ParentSystemDependentControl;

      DispatchLinearLayout parentView = parent as DispatchLinearLayout;

      if (parentView == null)
        throw new InvalidOperationException("parent as DispatchLinearLayout is null");

      EmbeddedMediasEnum imageType = GetImageType(parameters);

      // Aucun attaches nothing but still reports success, so callers can't tell from the response
      // that no view exists.
      if (imageType == EmbeddedMediasEnum.Aucun)
      {
        this.control = null;
        return new WorkflowResponse
        {
          Succeeded = true
        };
      }

      // Every step that creates or changes the view runs inside this UI-thread action, and its
      // response is checked once it returns.
      IWorkflowResponse response = AndroidContext.Instance.RunOnUiThread(new Action(() =>
      {
        this.control = new ImageView(parentView.Context)
        {
          SoundEffectsEnabled = true
        };

        this.SetClick();

        // The image fills the parent's height only when the parent is a generic container without
        // AutoHeight that holds exactly one child. For example, such a container with one child
        // gives true, and with two children gives false.
        bool mustFillParentHeight = parameters.ParentWorkflowControl is IGenericContainer genericContainer
          && !genericContainer.AutoHeight
          && genericContainer.Contenu.SafeListCountEquals(1);

        base.InitControl(parameters);
        SetImage(parameters.ParentWorkflowControl, mustFillParentHeight, imageType, parameters);

        SetLayouts(parameters.ParentWorkflowControl, mustFillParentHeight);

        // BackgroundColor decides whether a color is applied, but the value used is
        // ComputedBackgroundColor, which falls back to transparent when it can't be converted.
        if (!this.BackgroundColor.IsNullOrWhiteSpace())
          this.control.SetBackgroundColor(ImageTools.GetColor(this.ComputedBackgroundColor) ?? Color.Transparent);

        parentView.AddView(this.control);

      }), false);

      if (!response.Succeeded)
        return response;

      return new WorkflowResponse(true);
    }

    private void SetLayouts(FlowControl parentControl, bool mustFillParentHeight)
    {
      // Adds 3 dip of horizontal padding on each side and no vertical padding.
      control.SetPadding(GetPixelsFromDip.Three, 0, GetPixelsFromDip.Three, 0);

      // A magic container sets the child's layout itself, so mustFillParentHeight is not checked
      // in that case.
      if (IsInsideMagicalContainer)
      {
        AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
      }
      else if (mustFillParentHeight)
      {
        control.LayoutParameters = this.GetLinearLayout(ViewGroup.LayoutParams.MatchParent, 0f);
      }
      else
      {
        control.LayoutParameters = this.GetLinearLayout(ViewGroup.LayoutParams.WrapContent, 0f);
      }
    }

    private void SetImage(FlowControl parentControl, bool mustFillParentHeight, EmbeddedMediasEnum imageType, WorkflowContext workflowContext)
    {
      Bitmap image = ImageTools.GetWorkflowImage(this, workflowContext, this.ComputedFixedHeight, false);
      // With no bitmap, the ImageView is still added to the parent, but it stays empty.
      if (image == null)
        return;

      // DataSource and CustomImage images use CenterInside, which only scales down. Every other
      // type uses FitCenter.
      if (imageType == EmbeddedMediasEnum.DataSource || imageType == EmbeddedMediasEnum.CustomImage)
      {
        control.SetImageBitmap(image);
        control.SetScaleType(ImageView.ScaleType.CenterInside);
      }
      else
      {
        // Bounds adjust when filling the parent or when the parent isn't a generic container.
        // Otherwise they adjust only when the parent isn't an AutoFillPanel, has neither
        // FixedHeight nor HeightPercent, and this control has no computed fixed height. For
        // example, a parent with FixedHeight "100" gives false.
        bool adjustViewBounds =
          mustFillParentHeight ? true :
            !(parentControl is IGenericContainer genericContainer) ? true :
              !(genericContainer is AutoFillPanel)
              && string.IsNullOrEmpty(genericContainer.FixedHeight)
              && string.IsNullOrEmpty(genericContainer.HeightPercent)
              && !this.ComputedFixedHeight.HasValue;

        control.SetAdjustViewBounds(adjustViewBounds);
        control.SetImageBitmap(image);
        control.SetScaleType(ImageView.ScaleType.FitCenter);
      }
    }

    private void SetClick()
    {
      // A handler is attached only when an action is set, and the action runs through
      // MiscTools.RunTask rather than inside the event.
      if (!string.IsNullOrEmpty(this.OnClick))
      {
        this.control.Click += (sender, e) =>
        {
          MiscTools.RunTask(new Action(() =>
          {
            this.DoClick();
          }), "Bouton clic");
        };
      }

      if (!string.IsNullOrEmpty(this.OnDoubleClick))
      {
        // A long press is what triggers the double-click action.
        this.control.LongClick += (sender, e) =>
        {
          MiscTools.RunTask(new Action(() =>
          {
            this.DoDoubleClick();
          }), "Bouton clic");
        };
      }
    }

    protected override void Dettach(DettachParameters dettachParameters)
    {
      AndroidContext.Instance.RunOnUiThread(new System.Action(() =>
      {
        FlowControl.DisposeControl<ImageView>(ref this.control);
      }), false).EnsureSuccess(dettachParameters);
    }

    protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
    {
      AndroidContext.Instance.RunOnUiThread(new Action(() =>
      {
        // With NO_IMAGE the field is null and there is no view to update.
        if (control != null)
          control.Enabled = isEnabled;
      }), false).EnsureSuccess(workflowContext);
    }

    public override void SetTooltip(string tooltip)
    {
    }

    [XmlIgnore]
    public override object RootControl
    {
      get
      {
        // This is null before Attach and whenever the image type is Aucun.
        return this.control;
      }
    }
  }
}
