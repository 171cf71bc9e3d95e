/*
 * Draws a document-scanning overlay on top of a camera preview and runs its capture flow. It
 * outlines the detected document over the preview, shades a top and a bottom instruction band, and
 * turns taps and drags into picture capture, corner editing, cropping or cancelling. Document
 * corners are kept in the analysed image's pixel space and are scaled to screen pixels by the
 * density properties at the end, both for drawing and for reading touches. In non-Auto modes
 * overlayState goes from TakePictureInstruction to UnderAnalyse on a tap, to AnalysingDocument in
 * OnPictureTaken, and back through Cancel. In Auto mode a tap stores acceptedDocument, and
 * OnPictureTaken crops the full picture with it. SetDocument and DrawDetection share
 * OriginalDocument, currentFinalDocument and timeOutAnimation to animate the outline between
 * detections.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.OS;
using Android.Graphics;
using TorreRix.DocumentScanner.Core;
using TorreRix.DocumentScanner.Android;
using Android.Media;
using Android.Widget;
using Point = TorreRix.DocumentScanner.Core.Point;

internal sealed partial class DocumentOverlayView : LinearLayout, Android.Hardware.Camera.IPictureCallback
{
    /// <summary>
    /// Translucent light gray fill (alpha 190 of 255) for the top and bottom instruction bands; its
    /// Fill style is set in init.
    /// </summary>
    private readonly Paint NoColor = new Paint()
    {
        Color = Color.LightGray,
        Dither = true,
        AntiAlias = true,
        Alpha = 190
    };

    /// <summary>
    /// Stroke paint for the four outline edges of the detected document.
    /// </summary>
    private readonly Paint BlueColor = new Paint()
    {
        Color = Color.DodgerBlue,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 8,
    };

    /// <summary>
    /// Half-transparent orange fill (alpha 150) for the draggable corner handles shown while the
    /// user adjusts the crop.
    /// </summary>
    private readonly Paint YellowColor = new Paint()
    {
        Color = Color.DarkOrange,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 8,
        Alpha = 150
    };

    /// <summary>
    /// Filled orange disc of the shutter button; ControlColor draws a white ring over it with the
    /// same radius.
    /// </summary>
    private readonly Paint ControlColorBorder = new Paint()
    {
        Color = Color.DarkOrange,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 8,
    };

    private readonly Paint ControlColor = new Paint()
    {
        Color = Color.White,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 8,
    };

    /// <summary>
    /// Also passed as the paint for bitmap drawing; its TextSize is scaled by screen density in
    /// init.
    /// </summary>
    private readonly Paint textColor = new Paint()
    {
        Color = Color.Black,
        Dither = true,
        AntiAlias = true
    };

    /// <summary>
    /// Very translucent fill (alpha 80) laid over the inside of the detected document.
    /// </summary>
    private readonly Paint focusColor = new Paint()
    {
        Color = Color.DodgerBlue,
        Dither = true,
        AntiAlias = true,
        Alpha = 80
    };

    /// <summary>
    /// Stroke used to frame the detection area between the two instruction bands.
    /// </summary>
    private readonly Paint redFocusColor = new Paint()
    {
        Color = Color.Red,
        Dither = true,
        AntiAlias = true,
        Alpha = 80,
        StrokeWidth = 6
    };

    private readonly Paint redColorSmall = new Paint()
    {
        Color = Color.Red,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    private readonly Paint whiteColorSmall = new Paint()
    {
        Color = Color.White,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    /// <summary>
    /// Filled disc of the stop button; stopColorSmallBorder strokes its rim.
    /// </summary>
    private readonly Paint stopColorSmall = new Paint()
    {
        Color = Color.Crimson,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    private readonly Paint stopColorSmallBorder = new Paint()
    {
        Color = Color.DarkRed,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    private readonly Paint stopLine = new Paint()
    {
        Color = Color.White,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    /// <summary>
    /// Fill of the "confirm" button shown while a picture is being cropped; greenColorSmall strokes
    /// its rim.
    /// </summary>
    private readonly Paint lightGreenColorSmall = new Paint()
    {
        Color = Color.LightGreen,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    private readonly Paint greenColorSmall = new Paint()
    {
        Color = Color.DarkGreen,
        Dither = true,
        AntiAlias = true,
        StrokeWidth = 6
    };

    /// <summary>
    /// Static, so the torch choice outlives this view and is restored by RefreshControls on the
    /// next instance.
    /// </summary>
    private static bool previousLaunchTorch;
    /// <summary>
    /// Screen position of the last touch-down; the Click handler reads it because the Click event
    /// carries no coordinates.
    /// </summary>
    private int initialXTouch = 0;
    private int initialYTouch = 0;
    /// <summary>
    /// Full-resolution camera picture from the last OnPictureTaken.
    /// </summary>
    private Bitmap RealPicture;
    /// <summary>
    /// Pixel map of the full-resolution picture; the final crop in photoBoxClickHandler is rendered
    /// from it.
    /// </summary>
    private PixelMap PicturePixelMap;
    /// <summary>
    /// Copy of the picture scaled to this view's size and drawn as a frozen background in non-Auto
    /// modes; null lets the live preview show through.
    /// </summary>
    private Bitmap OriginalPicture = null;
    /// <summary>
    /// Document currently drawn and edited, in the analysed image's pixel coordinates.
    /// </summary>
    private Document OriginalDocument;
    /// <summary>
    /// Start point of the outline animation: the document that was shown before the latest
    /// SetDocument.
    /// </summary>
    private Document currentFinalDocument;
    /// <summary>
    /// Animation progress from 0 to 1; any value of 1 or more means the outline sits still on
    /// OriginalDocument.
    /// </summary>
    private float timeOutAnimation = 0;
    /// <summary>
    /// Corner being dragged, set on touch-down and cleared on touch-up; it also turns the magnifier
    /// on.
    /// </summary>
    private DocumentCorner.DocumentCornerKind? selectedCorner = null;
    /// <summary>
    /// Document stored when the user taps in Auto mode, so that later detections can't change the
    /// crop before the picture arrives.
    /// </summary>
    internal Document acceptedDocument = null;
    private DocumentScannerView _parent;
    internal CheckBox manualModeCheckBox;
    private CheckBox ActivateTorchCheckBox;
    /// <summary>
    /// Step of the non-Auto flow; it decides what is drawn and what a tap does.
    /// </summary>
    internal OverlayMode overlayState;

    /// <summary>
    /// Falls back to the application context when no context is given.
    /// </summary>
    public DocumentOverlayView() : this(Android.App.Application.Context)
    {
    }

    public DocumentOverlayView(Context context) : base(context)
    {
        init(context);
    }

    /// <summary>
    /// Used when the runtime wraps an existing Java object; it skips init, so no check boxes, click
    /// handler or paint styles are set up.
    /// </summary>
    public DocumentOverlayView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public DocumentOverlayView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        init(context);
    }

    public DocumentOverlayView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
    {
        init(context);
    }

    /// <summary>
    /// Fallback document used when detection finds nothing after a picture is taken. Corners are
    /// listed clockwise from top-left. For a 1000x800 view: (200,200), (800,200), (800,600),
    /// (200,600).
    /// </summary>
    private List<Point> initialPOints()
    {
        // Initial points are frame corners with 20% horizontal and 25% vertical padding
        var wpadding = Width / 5;
        var hpadding = Height / 4;
        var points = new List<Point>();
        points.Add(new Point(wpadding, hpadding));
        points.Add(new Point(Width - wpadding, hpadding));
        points.Add(new Point(Width - wpadding, Height - hpadding));
        points.Add(new Point(wpadding, Height - hpadding));
        return points;
    }

    /// <summary>
    /// Camera callback for a taken picture. Whatever the path, the finally block restarts the
    /// preview, including after Cancel or an exception.
    /// </summary>
    public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
    {
        try
        {
            OriginalPicture = null;
            // Manual and SemiAuto: freeze the picture and let the user adjust the detected corners
            // before cropping.
            if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto)
            {
                // LoadPicture takes the buffer by ref; a null result means the picture can't be
                // used, so the flow returns to the shutter state.
                RealPicture = _parent.session.LoadPicture(ref data);
                if (RealPicture == null)
                {
                    Cancel();
                    return;
                }
                // The full-resolution pixel map is kept here because the final crop is rendered
                // from it, not from the scaled copy.
                PicturePixelMap = RealPicture.ToPixelMap();
                // Analyse document but keep material at screen dimension size
                OriginalPicture = RealPicture.ToBitmap(Width, Height, true, false);
                // Set before detection, so DrawDetection skips the outline animation for this
                // document.
                overlayState = OverlayMode.AnalysingDocument;
                var document = _parent.DetectDocument(OriginalPicture, true);
                // When nothing is found, the user still gets a default quadrilateral to drag into
                // place.
                if (document == null || !document.Found)
                {
                    SetDocument(new Document(OriginalPicture.ToPixelMap(), initialPOints()));
                }
                RealTimeFocus();
            }
            else
            {
                // Auto: crop the full picture straight away with the document the user accepted on
                // tap.
                var finalDoc = acceptedDocument;
                if (finalDoc == null || !finalDoc.Found)
                {
                    Cancel();
                    return;
                }

                RealPicture = _parent.session.LoadPicture(ref data);
                if (RealPicture == null)
                {
                    Cancel();
                    return;
                }
                PicturePixelMap = RealPicture.ToPixelMap();
                var pixelMap = finalDoc.RenderDocumentFromPixelMap(PicturePixelMap);
                var bitMap = pixelMap.ToBitmap();
                _parent.NotifyDocumentCaptured(bitMap);
            }
        }
        catch (Exception e)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(OnPictureTaken), e);
        }
        finally
        {
            _parent.session.StartPreview();
        }
    }

    /// <summary>
    /// Linear blend that returns second when coeff is 0 and first when coeff is 1. Example:
    /// Interpolate(200, 100, 0.3) = 100*0.7 + 200*0.3 = 130.
    /// </summary>
    private static float Interpolate(float first, float second, float coeff)
    {
        return second * (1 - coeff) + first * coeff;
    }

    // Draw the detected document outline and fill
    private void DrawDetection(Canvas canvas, float wm, float hm)
    {
        // These start as the newest document's corners and may be replaced by animated positions
        // below.
        var tl = OriginalDocument.TopLeftCorner;
        var tr = OriginalDocument.TopRightCorner;
        var br = OriginalDocument.BottomRightCorner;
        var bl = OriginalDocument.BottomLeftCorner;

        // Animate from the previous document in auto mode, and in semiauto mode while
        // no picture is being analysed
        if (_parent.DetectionMode == DocumentScannerView.DetectionModeEnum.Auto ||
            _parent.DetectionMode == DocumentScannerView.DetectionModeEnum.SemiAuto && overlayState != OverlayMode.AnalysingDocument)
        {
            // The blend moves from currentFinalDocument (the previous document) toward
            // OriginalDocument. Each draw adds 0.1, so a new outline slides into place over about
            // ten frames.
            if (timeOutAnimation < 1)
            {
                var tlNew = currentFinalDocument.TopLeftCorner;
                var trNew = currentFinalDocument.TopRightCorner;
                var brNew = currentFinalDocument.BottomRightCorner;
                var blNew = currentFinalDocument.BottomLeftCorner;

                tl = new DocumentCorner(
                    (int)Interpolate(tl.X, tlNew.X, timeOutAnimation),
                    (int)Interpolate(tl.Y, tlNew.Y, timeOutAnimation),
                    tl.Kind
                );
                tr = new DocumentCorner(
                    (int)Interpolate(tr.X, trNew.X, timeOutAnimation),
                    (int)Interpolate(tr.Y, trNew.Y, timeOutAnimation),
                    tr.Kind
                );
                br = new DocumentCorner(
                    (int)Interpolate(br.X, brNew.X, timeOutAnimation),
                    (int)Interpolate(br.Y, brNew.Y, timeOutAnimation),
                    br.Kind
                );
                bl = new DocumentCorner(
                    (int)Interpolate(bl.X, blNew.X, timeOutAnimation),
                    (int)Interpolate(bl.Y, blNew.Y, timeOutAnimation),
                    bl.Kind
                );

                timeOutAnimation += 0.1f;
            }
        }

        // wm and hm convert image pixels to screen pixels.
        canvas.DrawLine(tl.X * wm, tl.Y * hm, tr.X * wm, tr.Y * hm, BlueColor);
        canvas.DrawLine(tr.X * wm, tr.Y * hm, br.X * wm, br.Y * hm, BlueColor);
        canvas.DrawLine(br.X * wm, br.Y * hm, bl.X * wm, bl.Y * hm, BlueColor);
        canvas.DrawLine(bl.X * wm, bl.Y * hm, tl.X * wm, tl.Y * hm, BlueColor);

        // The path is only moved and lined, never closed; DrawPath with a Fill paint still fills
        // the enclosed area.
        var path = new Path();

        path.MoveTo(tl.X * wm, tl.Y * hm);
        path.LineTo(tr.X * wm, tr.Y * hm);
        path.LineTo(br.X * wm, br.Y * hm);
        path.LineTo(bl.X * wm, bl.Y * hm);
        canvas.DrawPath(path, focusColor);
    }

    // Control documente detection when user is in manual mode
    private void ManualDetectionRedFocusControl(Canvas canvas, float wm, float hm)
    {
        var tl = OriginalDocument.TopLeftCorner;
        var tr = OriginalDocument.TopRightCorner;
        var br = OriginalDocument.BottomRightCorner;
        var bl = OriginalDocument.BottomLeftCorner;

        canvas.DrawCircle(tl.X * wm, tl.Y * hm, 30, YellowColor);
        canvas.DrawCircle(tr.X * wm, tr.Y * hm, 30, YellowColor);
        canvas.DrawCircle(br.X * wm, br.Y * hm, 30, YellowColor);
        canvas.DrawCircle(bl.X * wm, bl.Y * hm, 30, YellowColor);
    }

    /// <summary>
    /// Frames the detection area: top edge just under the top band, bottom edge just above the
    /// bottom band, sides at the scanner manager's margins.
    /// </summary>
    private void DrawRedFocus(Canvas canvas)
    {
        // Half the stroke width is added so the line sits fully below the top band.
        var minY = OnInstructionHeight() + (int)(redFocusColor.StrokeWidth / 2);
        // Example: with a fallback band height of 240, OnInstructionHeight is 80 and minY is 83.
        // That is under 95, so the frame starts at 98 instead.
        if (minY < 95)
        {
            // Minimun height to support (not high devices)
            minY = 98;
        }
        var maxY = OffInstructionHeight() - (int)redFocusColor.StrokeWidth;
        var marginLeft = _parent.scannerManager.DetectionMarginLeft;
        var marginRight = canvas.Width - _parent.scannerManager.DetectionMarginRight;

        canvas.DrawLine(marginLeft, minY, marginRight, minY, redFocusColor);
        canvas.DrawLine(marginLeft, maxY, marginRight, maxY, redFocusColor);
        canvas.DrawLine(marginLeft, minY, marginLeft, maxY, redFocusColor);
        canvas.DrawLine(marginRight, minY, marginRight, maxY, redFocusColor);
    }

    /// <summary>
    /// Shades both bands, draws the button for the current state in the bottom band, and writes the
    /// instruction in the top band.
    /// </summary>
    private void DrawInstructionBackground(Canvas canvas)
    {
        canvas.DrawRect(new Rect(0, 0, canvas.Width, OnInstructionHeight()), NoColor);
        canvas.DrawRect(new Rect(0, OffInstructionHeight(), canvas.Width, canvas.Height), NoColor);
        string instructionLabel;

        if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto && overlayState == OverlayMode.TakePictureInstruction)
        {
            // Shutter button: an orange disc with a white ring, centred in the bottom band, with
            // radius a third of the band height.
            var centerInstructionX = canvas.Width / 2;
            var centerInstructionY = canvas.Height - OnOffHeight() / 2;
            var instructionRadio = OnOffHeight() / 3;
            canvas.DrawCircle(centerInstructionX, centerInstructionY, instructionRadio, ControlColorBorder);
            canvas.DrawCircle(centerInstructionX, centerInstructionY, instructionRadio, ControlColor);
        }
        else if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto && overlayState == OverlayMode.AnalysingDocument)
        {
            // Confirm button: a green disc with a white check mark made of two lines meeting at
            // (cx, cy + r/2). It sits in the middle third of the width, where photoBoxClickHandler
            // accepts a crop tap.
            var centerInstructionX = canvas.Width / 2;
            var centerInstructionY = canvas.Height - OnOffHeight() / 2;
            float instructionRadio = OnOffHeight() / 3;
            canvas.DrawCircle(centerInstructionX, centerInstructionY, instructionRadio, lightGreenColorSmall);
            canvas.DrawCircle(centerInstructionX, centerInstructionY, instructionRadio, greenColorSmall);
            canvas.DrawLine(centerInstructionX, centerInstructionY + instructionRadio / 2, centerInstructionX + instructionRadio / 2, centerInstructionY - instructionRadio / 2, stopLine);
            canvas.DrawLine(centerInstructionX, centerInstructionY + instructionRadio / 2, centerInstructionX - instructionRadio / 2, centerInstructionY, stopLine);
        }

        // Stop button
        if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto && overlayState == OverlayMode.AnalysingDocument)
        {
            // The stop button's centre is at four fifths of the width, inside the right third that
            // photoBoxClickHandler treats as cancel. Example: Width 1080 gives a centre at 864,
            // and the cancel zone starts at 720.
            var cancelX = canvas.Width - canvas.Width / 5;
            var cancelY = canvas.Height - OnOffHeight() / 2;
            // Its radius is 2 * (OnOffHeight / 8), about a quarter of the band height; the cross
            // arms reach half of that.
            var instructionRadio = OnOffHeight() / 8;
            canvas.DrawCircle(cancelX, cancelY, instructionRadio * 2, stopColorSmall);
            canvas.DrawCircle(cancelX, cancelY, instructionRadio * 2, stopColorSmallBorder);

            canvas.DrawLine(cancelX - instructionRadio, cancelY - instructionRadio, cancelX + instructionRadio, cancelY + instructionRadio, whiteColorSmall);
            canvas.DrawLine(cancelX - instructionRadio, cancelY + instructionRadio, cancelX + instructionRadio, cancelY - instructionRadio, whiteColorSmall);
        }

        if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto)
        {
            instructionLabel = null;
            // Instruction label at up
            switch (overlayState)
            {
                case OverlayMode.TakePictureInstruction:
                    instructionLabel = DocumentScannerView.TakePictureInstructionLabel;
                    break;
                case OverlayMode.UnderAnalyse:
                    instructionLabel = DocumentScannerView.ImageUnderAnalyzeLabel;
                    break;
                case OverlayMode.AnalysingDocument:
                    instructionLabel = DocumentScannerView.CropInstructionLabel;
                    break;
            }
        }
        else
        {
            // Auto mode only shows the capture hint once a document has been found.
            instructionLabel = OriginalDocument != null && OriginalDocument.Found ? DocumentScannerView.CaptureInstructionLabel : null;
        }

        if (!string.IsNullOrWhiteSpace(instructionLabel))
        {
            // The baseline at 5 + TextSize puts the first text line just inside the top band.
            canvas.DrawText(instructionLabel, 10, 5 + textColor.TextSize, textColor);
        }
    }

    /// <summary>
    /// Magnifier: while a corner is dragged, shows an enlarged 40x40 image-pixel window around it
    /// with a red crosshair, beside the top band.
    /// </summary>
    private void DrawImageRevision(Canvas canvas)
    {
        // The field is read once, so the null check and the later use see the same value.
        var selectedCorner = this.selectedCorner;
        if (selectedCorner == null)
        {
            return;
        }

        var currentCorner = OriginalDocument.GetDocumentCorner(selectedCorner.Value);

        // The window is clipped to the image bounds. Next to an edge it is smaller and no longer
        // centred on the corner: a corner at x=10 gives x1=0 and x2=30.
        var x1 = Math.Max(currentCorner.X - 20, 0);
        var y1 = Math.Max(currentCorner.Y - 20, 0);
        var x2 = Math.Min(currentCorner.X + 20, OriginalDocument.OriginalImageWidth);
        var y2 = Math.Min(currentCorner.Y + 20, OriginalDocument.OriginalImageHeight);
        // The zone points go bottom-left, top-left, top-right, bottom-right.
        var documentZone = OriginalDocument.RenderDocumentZone(
            new List<Point>() {
                new Point(x1, y2),
                new Point(x1, y1),
                new Point(x2, y1),
                new Point(x2, y2),
            }
        );
        // An empty render, such as a zero-width clipped window, leaves the magnifier out for this
        // frame.
        if (documentZone == null || documentZone.Width <= 0)
        {
            return;
        }

        // The magnified square is four times the top band height on each side.
        var detailRec = OnInstructionHeight() * 4;
        var detailedImage = documentZone
            .ToBitmap()
            .ToBitmap(detailRec, detailRec, true, true);

        // Show the detail on the right when the corner lies in the top left quarter
        var marginLeft = (currentCorner.Y < OriginalDocument.OriginalImageHeight / 2 && currentCorner.X < OriginalDocument.OriginalImageWidth / 2) ?
            Width - detailedImage.Width - 10 : 10;
        var topmargin = OnInstructionHeight() + 10;

        canvas.DrawBitmap(detailedImage, marginLeft, topmargin, textColor);
        // Crosshair arms are inset by the top band height at each end, so the centre of the
        // magnified corner stays visible.
        canvas.DrawLine(marginLeft + OnInstructionHeight(), topmargin + detailedImage.Height / 2,
            marginLeft + detailedImage.Width - OnInstructionHeight(), topmargin + detailedImage.Height / 2, redColorSmall);
        canvas.DrawLine(marginLeft + detailedImage.Width / 2, topmargin + OnInstructionHeight(),
            marginLeft + detailedImage.Width / 2, topmargin + detailedImage.Height - OnInstructionHeight(), redColorSmall);
    }

    // Show a picture from original as background
    private void DrawPictureBackground(Canvas canvas)
    {
        try
        {
            // Draw picture background
            if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto && OriginalPicture != null)
            {
                canvas.DrawBitmap(OriginalPicture, 0, 0, textColor);
            }

            // Draw red touch control
            if (OriginalDocument != null && OriginalDocument.Found)
            {
                // In non-Auto modes the outline shows either over the live preview before capture
                // (SemiAuto only) or while the frozen picture is being edited.
                if (_parent.DetectionMode == DocumentScannerView.DetectionModeEnum.Auto ||
                    (_parent.DetectionMode == DocumentScannerView.DetectionModeEnum.SemiAuto && overlayState == OverlayMode.TakePictureInstruction) ||
                    overlayState == OverlayMode.AnalysingDocument)
                {
                    var wm = OriginalImagePixelDensityToScreenWidth;
                    var hm = OriginalImagePixelDensityToScreenHeight;
                    DrawDetection(canvas, wm, hm);

                    if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto && overlayState == OverlayMode.AnalysingDocument)
                    {
                        ManualDetectionRedFocusControl(canvas, wm, hm);
                    }
                }
            }

            // Draw instructions
            if (_parent.DetectionMode == DocumentScannerView.DetectionModeEnum.Auto || overlayState == OverlayMode.TakePictureInstruction)
            {
                // Draw red focus in on off area
                DrawRedFocus(canvas);
            }
            DrawInstructionBackground(canvas);
            DrawImageRevision(canvas);

            // Manual mode only asks for redraws here at the shutter step; SemiAuto and Auto also
            // keep animating during analysis.
            if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Manual || overlayState == OverlayMode.TakePictureInstruction)
            {
                // Keep redrawing while the outline animation runs
                if (timeOutAnimation < 1)
                {
                    RealTimeFocus();
                }
            }

        }
        catch (Exception e)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(DrawPictureBackground), e);
        }
    }

    /// <summary>
    /// From API 23 (M) the overlay is drawn in OnDraw; older versions draw it in DispatchDraw. Only
    /// one of the two runs, so the overlay is never drawn twice.
    /// </summary>
    protected override void OnDraw(Canvas canvas)
    {
        try
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                DrawPictureBackground(canvas);
            }
            // base.OnDraw only draws this view's own background; the child check boxes are drawn
            // later by dispatch, above the overlay.
            base.OnDraw(canvas);
        }
        catch (Exception e)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(DrawPictureBackground), e);
        }
    }

    protected override void DispatchDraw(Canvas canvas)
    {
        try
        {
            // Drawing before base.DispatchDraw keeps the check boxes on top of the overlay.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                DrawPictureBackground(canvas);
            }
            base.DispatchDraw(canvas);
        }
        catch (Exception e)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(DispatchDraw), e);
        }
    }

    /// <summary>
    /// Replaces the displayed document and decides where the outline animation starts.
    /// </summary>
    public void SetDocument(Document document)
    {
        // With no previous document there is nothing to animate from, so the progress is set to
        // finished and the new outline appears at once.
        if (currentFinalDocument == null || OriginalDocument == null)
        {
            timeOutAnimation = 1;
            currentFinalDocument = OriginalDocument;
        }
        else if (timeOutAnimation >= 1)
        {
            timeOutAnimation = 0;
            currentFinalDocument = OriginalDocument;
        }


        OriginalDocument = document;
        RealTimeFocus();
    }

    public void SetScannerView(DocumentScannerView parent)
    {
        _parent = parent;
    }

    /// <summary>
    /// The manual-mode box is shown in every mode but SemiAuto, and it is never hidden here.
    /// </summary>
    public void RefreshControls()
    {
        try
        {
            if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.SemiAuto)
            {
                manualModeCheckBox.Visibility = ViewStates.Visible;
            }

            // Setting Checked to a new value raises CheckedChange, which switches the torch and
            // stores previousLaunchTorch.
            ActivateTorchCheckBox.Checked = _parent.UseTorchByDefault || previousLaunchTorch;
        }
        catch (Exception e)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(RefreshControls), e);
        }
    }

    private void init(Context context)
    {
        // A LinearLayout skips its own drawing by default; without this, OnDraw would not be
        // called.
        SetWillNotDraw(false);

        // It allow touch
        Clickable = true;
        // Taps are handled as Click events, but the tap position comes from OnTouchEvent, which
        // runs first.
        Click += photoBoxClickHandler;

        // Paint styles can't be set in the field initializers, so they are set here. Fill paints
        // draw discs and bands; Stroke paints draw rings and lines.
        NoColor.SetStyle(Paint.Style.Fill);
        lightGreenColorSmall.SetStyle(Paint.Style.Fill);
        greenColorSmall.SetStyle(Paint.Style.Stroke);

        stopColorSmall.SetStyle(Paint.Style.Fill);
        stopColorSmallBorder.SetStyle(Paint.Style.Stroke);

        focusColor.SetStyle(Paint.Style.Fill);
        BlueColor.SetStyle(Paint.Style.Stroke);
        ControlColor.SetStyle(Paint.Style.Stroke);
        YellowColor.SetStyle(Paint.Style.Fill);
        ControlColorBorder.SetStyle(Paint.Style.Fill);
        redFocusColor.SetStyle(Paint.Style.Stroke);

        // Cont text size depending of pixel density
        textColor.TextSize = (int)(14 * context.Resources.DisplayMetrics.Density);

        // Activate the manual mode to pasive (hidden) 
        var manualLp = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        manualLp.SetMargins(0, 0, 10, 1);
        // Starts invisible; RefreshControls makes it visible unless the mode is SemiAuto.
        manualModeCheckBox = new CheckBox(context)
        {
            LayoutParameters = manualLp,
            Text = DocumentScannerView.ManualModeLabel,
            Visibility = ViewStates.Invisible,
            Checked = false,
        };
        manualModeCheckBox.SetTypeface(Typeface.Default, TypefaceStyle.Bold);
        manualModeCheckBox.CheckedChange += activateManualModeCheckedChange;

        AddView(manualModeCheckBox);

        // Activate torch (flash)
        var torchLp = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        torchLp.SetMargins(0, 0, 10, 1);
        ActivateTorchCheckBox = new CheckBox(context)
        {
            LayoutParameters = torchLp,
            Text = DocumentScannerView.ActivateTorchLabel,
            Checked = false,
        };
        ActivateTorchCheckBox.SetTypeface(Typeface.Default, TypefaceStyle.Bold);
        ActivateTorchCheckBox.CheckedChange += activateTorchCheckedChange;

        AddView(ActivateTorchCheckBox);
    }

    /// <summary>
    /// Switches between Manual and Auto. Either way the overlay goes back to the shutter state and
    /// drops the current document.
    /// </summary>
    private void activateManualModeCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
    {
        try
        {
            // Unchecking leaves a frozen picture behind, so Cancel clears it and restarts the
            // preview before Auto mode resumes.
            if (!e.IsChecked)
            {
                // Leaving manual mode
                Cancel();
            }

            ActivateTorchCheckBox.Visibility = ViewStates.Visible;
            overlayState = OverlayMode.TakePictureInstruction;
            OriginalDocument = null;
            _parent.DetectionMode = e.IsChecked ? DocumentScannerView.DetectionModeEnum.Manual : DocumentScannerView.DetectionModeEnum.Auto;
        }
        catch (Exception ex)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(activateManualModeCheckedChange), ex);
        }
    }

    // On touch event
    public override bool OnTouchEvent(MotionEvent e)
    {
        try
        {
            if (e.ActionMasked == MotionEventActions.Down)
            {
                // Check if user is selecting a controler
                var touchY = e.GetY();
                var touchX = e.GetX();
                initialXTouch = (int)touchX;
                initialYTouch = (int)touchY;

                // Corner selection only starts at or above the top of the bottom band, so presses
                // on its buttons don't grab a corner.
                if (touchY <= OffInstructionHeight() &&
                    _parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto &&
                    (overlayState == OverlayMode.AnalysingDocument))
                {
                    selectedCorner = getNearestCorner(touchX, touchY).Kind;
                    PlaySelectTone();
                }
            }
            else if (e.ActionMasked == MotionEventActions.Move &&
                _parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto &&
                (overlayState == OverlayMode.AnalysingDocument) &&
                selectedCorner != null)
            {
                // Show image revision
                var touchY = e.GetY();
                var touchX = e.GetX();

                // Moves are ignored inside either band and within 5 px of the sides, so a corner
                // can't be dragged under the buttons or off screen.
                if (touchY < OffInstructionHeight() && touchY > OnInstructionHeight() &&
                    touchX > 5 && touchX < Width - 5)
                {
                    // Fire update position of current corner
                    var mx = OriginalImagePixelDensityToScreenWidth;
                    var my = OriginalImagePixelDensityToScreenHeight;
                    // Divides by the image-to-screen scale to get image pixels, the space
                    // UpdateDocumentEdge works in.
                    var x = (int)(touchX / mx);
                    var y = (int)(touchY / my);
                    OriginalDocument.UpdateDocumentEdge(selectedCorner.Value, new Point(x, y));
                    RealTimeFocus();
                }
            }
            else if (e.ActionMasked == MotionEventActions.Up)
            {
                // Releasing ends the drag; the redraw removes the magnifier.
                selectedCorner = null;
                RealTimeFocus();
            }
            return base.OnTouchEvent(e);
        }
        catch (Exception ex)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(OnTouchEvent), ex);
            return false;
        }
    }

    /// <summary>
    /// Maps the touch back to image pixels and lets the document pick its closest corner. Example:
    /// with a scale of 1.5, a touch at (300, 150) checks (200, 100).
    /// </summary>
    private DocumentCorner getNearestCorner(float touchX, float touchY)
    {
        var wm = OriginalImagePixelDensityToScreenWidth;
        var hm = OriginalImagePixelDensityToScreenHeight;

        var finalX = (int)(touchX / wm);
        var finalY = (int)(touchY / hm);
        return OriginalDocument.FindNearestDocumentEdge(finalX, finalY);
    }

    /// <summary>
    /// Plays a short pip at full volume on the music stream to confirm a crop or a cancel; any
    /// failure creating the tone generator is ignored.
    /// </summary>
    private static void PlayConfirmTone()
    {
        try
        {
            using (ToneGenerator toneG = new ToneGenerator(Android.Media.Stream.Music, 100))
            {
                toneG.StartTone(Tone.CdmaPip, 150);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Quieter (40 of 100) keypress tone played when a corner is grabbed; failures are ignored.
    /// </summary>
    private static void PlaySelectTone()
    {
        try
        {
            using (ToneGenerator toneG = new ToneGenerator(Android.Media.Stream.Music, 40))
            {
                toneG.StartTone(Tone.CdmaPressholdkeyLite, 100);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns to the shutter state: drops the selection and the frozen picture, shows the torch
    /// box again and restarts the preview.
    /// </summary>
    public void Cancel()
    {
        selectedCorner = null;
        OriginalPicture = null;
        ActivateTorchCheckBox.Visibility = ViewStates.Visible;
        overlayState = OverlayMode.TakePictureInstruction;
        _parent.session.RestartPreview();
        RealTimeFocus();
    }

    /// <summary>
    /// Click handler. In non-Auto modes it steps the capture flow by overlayState; in Auto mode it
    /// takes the picture with the shown document.
    /// </summary>
    private void photoBoxClickHandler(object sender, System.EventArgs e)
    {
        try
        {
            if (_parent.DetectionMode != DocumentScannerView.DetectionModeEnum.Auto)
            {
                // In manual mode click means process image to start analysis of final image
                // for final cutting   
                if (overlayState == OverlayMode.UnderAnalyse)
                {
                    // Ignore if image is under analyse, it wait until document is selected
                    // must not have any operation
                    return;
                }

                if (overlayState == OverlayMode.TakePictureInstruction)
                {
                    // User can take a picture for analyse to confirm it is correct
                    overlayState = OverlayMode.UnderAnalyse;
                    ActivateTorchCheckBox.Visibility = ViewStates.Invisible;
                    RealTimeFocus();
                    // The picture arrives later through OnPictureTaken on this view.
                    takePictureForAnalysisTask();
                }
                else if (overlayState == OverlayMode.AnalysingDocument)
                {
                    // Cut image if user click over workspace valid to cut image
                    if (initialYTouch > 0 && initialYTouch > OffInstructionHeight())
                    {
                        // The middle third confirms and the right third cancels. Example: Width
                        // 1080 gives confirm for 361 to 719 and cancel from 720; the left third
                        // does nothing.
                        if (initialXTouch > Width / 3 && initialXTouch < Width - Width / 3)
                        {
                            PlayConfirmTone();

                            // The crop is rendered from the full-resolution pixel map kept by
                            // OnPictureTaken.
                            var bitMap = OriginalDocument.RenderDocumentFromPixelMap(PicturePixelMap).ToBitmap();
                            _parent.NotifyDocumentCaptured(bitMap);
                        }
                        else if (initialYTouch > 0 && initialYTouch > OffInstructionHeight() && initialXTouch >= Width - Width / 3)
                        {
                            PlayConfirmTone();
                            Cancel();
                        }
                    }
                }

                return;
            }

            if (OriginalDocument == null || !OriginalDocument.Found)
            {
                return;
            }

            // Taps in the bottom band to the right of centre plus one top-band height are ignored
            // and don't trigger a capture.
            if (initialYTouch > OffInstructionHeight() && initialXTouch > Width / 2 + OnInstructionHeight())
            {
                return;
            }

            // In automatic mode click means take picture and process it
            acceptedDocument = OriginalDocument;
            ActivateTorchCheckBox.Visibility = ViewStates.Invisible;
            takePictureForAnalysisTask();
        }
        catch (Exception ex)
        {
            DocumentScannerView.ReportUnhandledException(this, nameof(photoBoxClickHandler), ex);
        }
    }

    /// <summary>
    /// The session calls OnPictureTaken on this view when the picture is ready.
    /// </summary>
    private bool takePictureForAnalysisTask()
    {
        return _parent.session.TakePicture(this);
    }

    /// <summary>
    /// Remembers the choice for later instances and switches the camera torch to match.
    /// </summary>
    private void activateTorchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
    {
        previousLaunchTorch = e.IsChecked;
        _parent.session.SetTorchLight(e.IsChecked);
    }

    /// <summary>
    /// Height of the bottom band, measured from a check box's top edge. Before layout (Top of 0 or
    /// less) it falls back to a sixth of the height, e.g. 320 for a 1920 px view.
    /// </summary>
    private int OnOffHeight()
    {
        if (manualModeCheckBox == null)
        {
            if (ActivateTorchCheckBox.Top <= 0)
            {
                return Height / 6;
            }
            // The torch-box branch is only reached when the manual box is missing; the height then
            // also adds the box height and a 40 px gap.
            return Height - ActivateTorchCheckBox.Top + 40 + ActivateTorchCheckBox.Height;
        }
        else
        {
            if (manualModeCheckBox.Top <= 0)
            {
                return Height / 6;
            }
            // Example: Height 1920 and box Top 1760 give a 180 px band.
            return Height - manualModeCheckBox.Top + 20;
        }
    }

    /// <summary>
    /// Y coordinate where the bottom band starts. Example: 1920 - 320 = 1600.
    /// </summary>
    private int OffInstructionHeight()
    {
        return Height - OnOffHeight();
    }

    /// <summary>
    /// Height of the top band: a third of the bottom band, e.g. 106 for a 320 px bottom band.
    /// </summary>
    private int OnInstructionHeight()
    {
        return OnOffHeight() / 3;
    }

    /// <summary>
    /// Scale from the analysed image's pixels to the captured frame's pixels; 1 when there is no
    /// document.
    /// </summary>
    private float OriginalImagePixelDensityToMaterialWidth
    {
        get
        {
            if (OriginalDocument == null)
            {
                return 1;
            }
            // The float cast keeps the division from being an integer one. Example: a 540 px wide
            // image from a 1080 px capture gives 2.0.
            return (float)_parent.capturedWidth / OriginalDocument.OriginalImageWidth;
        }
    }

    private float OriginalimagePixelDensityToMaterialHeight
    {
        get
        {
            if (OriginalDocument == null)
            {
                return 1;
            }
            return (float)_parent.capturedHeight / OriginalDocument.OriginalImageHeight;
        }
    }

    /// <summary>
    /// Scale from captured frame pixels to the parent view's pixels.
    /// </summary>
    private float MaterialToScreenWidth
    {
        get
        {
            return (float)_parent.Width / (float)_parent.capturedWidth;
        }
    }

    private float MaterialToScreenHeight
    {
        get
        {
            return (float)_parent.Height / (float)_parent.capturedHeight;
        }
    }

    /// <summary>
    /// Combined image-to-screen scale; it works out to parent width divided by image width.
    /// Example: 2.0 * (1080 / 1080) = 2.0.
    /// </summary>
    private float OriginalImagePixelDensityToScreenWidth
    {
        get
        {
            return MaterialToScreenWidth * OriginalImagePixelDensityToMaterialWidth;
        }
    }

    /// <summary>
    /// Vertical counterpart; the two axes can differ when the image aspect differs from the parent
    /// view's.
    /// </summary>
    private float OriginalImagePixelDensityToScreenHeight
    {
        get
        {
            return MaterialToScreenHeight * OriginalimagePixelDensityToMaterialHeight;
        }
    }
}
