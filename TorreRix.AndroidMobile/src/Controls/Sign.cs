/*
 * Provides a signature field for the workflow engine on Android. Sign is the workflow control, and
 * its nested SignatureView is the drawing pad it places in a DispatchLinearLayout parent. Attach
 * must run first, because it builds the view that the other overrides reach through the control
 * field, and Dettach disposes that view again. Touch input builds a Path that is drawn into an
 * off-screen bitmap each time the pen is lifted, while the view tracks the bounding box of the
 * points it accepts. GetPngPathOrName has the view crop, resize and write that bitmap as a PNG to
 * a temp file, then returns the file's path.
 */
namespace TorreRix.AndroidMobile.Controls
{
    using TorreRix.AndroidMobile.Layout;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Controls;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Views;
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using Path = global::Android.Graphics.Path;


    /// <summary>
    /// </summary>
    [XmlRoot("Signature", Namespace = "", IsNullable = false)]
    public class Sign : SignatureAbstract
    {
        /// <summary>
        /// 
        /// </summary>
        [XmlIgnore]
        private SignatureView control;

        /// <summary>
        /// 
        /// </summary>
        [XmlIgnore]
        private DispatchLinearLayout controlParentView;

        /// <summary>
        /// 
        /// </summary>
        [XmlIgnore]
        public override object RootControl => this.control;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workflowContext"></param>
        private void CreateControl(Context context, WorkflowContext workflowContext)
        {
            // The pad's erasable setting comes from Effacable and the engine from the workflow
            // context. The SignatureView constructor throws ArgumentNullException if that engine
            // is null.
            this.control = new SignatureView(context, this.Effacable, workflowContext.Engine);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // Set parent object
            this.controlParentView = (parameters.ParentSystemDependentControl as DispatchLinearLayout);
            // Attach needs a DispatchLinearLayout parent. Any other parent type, or none, gives
            // null from the as cast and throws here before any view is built.
            if (this.controlParentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // Add signature control
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Creation, layout and insertion run in one RunOnUiThread call, in that order, so
                // the view exists before SetLayouts and AddView use it. The attach parameters are
                // passed as the workflow context.
                this.CreateControl(this.controlParentView.Context, parameters);
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.controlParentView.AddView(this.control);
            });
            // If that call fails, its response is returned as is and the permission request below
            // is skipped.
            if (!response.Succeeded)
            {
                return response;
            }

            // Asks for external storage write access with a translated message. The result is not
            // read here; GetPngPathOrName checks the permission again before writing.
            AndroidContext.Instance.MainActivity.TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.WriteExternalStorage", parameters), global::Android.Manifest.Permission.WriteExternalStorage);
            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Remove control
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The field is passed by ref so DisposeControl works on the field itself.
                // EnsureSuccess then checks the call's response against the detach parameters.
                FlowControl.DisposeControl(ref this.control);
            }).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// 
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // The default result is a plain success. The lambda below may replace it, and a failed
            // UI call replaces it last of all.
            var toReturn = (IWorkflowResponse)new WorkflowResponse {Succeeded = true};
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // A hidden control needs no check and keeps the default success.
                if (!this.ControlVisible)
                {
                    return;
                }

                // A visible control with no view asks, through StopUserInterface and
                // ReloadCurrentForm, for the current form to be reloaded.
                if (this.control == null)
                {
                    toReturn = new WorkflowResponse
                    {
                        StopUserInterface = true,
                        ReloadCurrentForm = true,
                        Succeeded = true
                    };
                }

                // Signature control doesn't need to be updated
            });
            // A failed RunOnUiThread call overrides whatever the lambda set.
            if (!response.Succeeded)
            {
                toReturn = response;
            }

            return toReturn;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override IWorkflowResponse<bool> IsSignatureEmpty()
        {
            // A missing view counts as empty, so a pad that was never attached reads as unsigned.
            var ret = false;
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                ret = this.control == null || this.control.IsEmpty;
            });
            if (!response.Succeeded)
            {
                // A failed UI call is wrapped into the bool response, so callers see the failure
                // rather than a false empty flag.
                return new WorkflowResponse<bool>(response);
            }

            return new WorkflowResponse<bool>
            {
                Succeeded = true,
                Data = ret
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override WorkflowResponse<string> GetPngPathOrName()
        {
            // Writing needs the external storage permission. Without it the call fails as a user
            // error and no file is made.
            if (!AndroidContext.Instance.MainActivity.EnsurePermission(global::Android.Manifest.Permission.WriteExternalStorage))
            {
                return new WorkflowResponse<string>
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = "WriteExternalStorage permission refused"
                };
            }

            // Get temp file
            var tempFile = AndroidContext.Instance.GetTempFile(".png", System.IO.Path.GetFileNameWithoutExtension(this.GenerateSignatureFileName()));
            // GetTempFile gets the extension and a base name from GenerateSignatureFileName with
            // its extension removed. On failure that response is wrapped and returned.
            if (!tempFile.Succeeded)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "Photo::OpenCamera : Unable to get temp file");
                return new WorkflowResponse<string>(tempFile);
            }

            // This starts as success so that the early return below, when the file already exists,
            // still counts as a good save.
            IWorkflowResponse saveSignatureResponse = new WorkflowResponse {Succeeded = true};
            var response = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // file already written do nothing
                if (File.Exists(tempFile.Data.AbsolutePath))
                {
                    // An existing temp file is kept and its path is returned without saving the
                    // pad again.
                    return;
                }

                // The save runs in a second RunOnUiThread call nested inside the first. A failure
                // of that inner call replaces saveSignatureResponse.
                var innerResponse = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // SaveSignatureToFile fails with a reload request when the pad has no bitmap
                    // or canvas. The file is registered through AddTemporaryFile only after a good
                    // save.
                    saveSignatureResponse = this.control.SaveSignatureToFile(tempFile.Data.AbsolutePath);
                    if (saveSignatureResponse.Succeeded)
                    {
                        this.AddTemporaryFile(tempFile.Data.AbsolutePath);
                    }
                });
                if (!innerResponse.Succeeded)
                {
                    saveSignatureResponse = innerResponse;
                }
            });

            // The save result is checked before the outer call's result, so a failed save is the
            // error reported when both fail.
            if (!saveSignatureResponse.Succeeded)
            {
                return new WorkflowResponse<string>(saveSignatureResponse);
            }

            if (!response.Succeeded)
            {
                return new WorkflowResponse<string>(response);
            }

            // Data carries the absolute path of the written PNG.
            return new WorkflowResponse<string>
            {
                Succeeded = true,
                Data = tempFile.Data.AbsolutePath
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="workflowContext"></param>
        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Enabled is set inside the UI call, then EnsureSuccess checks the response against
            // the workflow context.
            var response = AndroidContext.Instance.RunOnUiThread(() => this.control.Enabled = isEnabled);
            response.EnsureSuccess(workflowContext);
        }


        /// <summary>
        /// 
        /// </summary>
        public sealed class SignatureView : View
        {
            /// <summary>
            /// 
            /// </summary>
            private const float TouchTolerance = 2;

            /// <summary>
            /// 
            /// </summary>
            private const int CropPadding = 3;

            /// <summary>
            /// 
            /// </summary>
            private float x;

            /// <summary>
            /// 
            /// </summary>
            private float y;

            /// <summary>
            /// 
            /// </summary>
            private Bitmap bitmap;

            /// <summary>
            /// 
            /// </summary>
            private Canvas canvas;

            /// <summary>
            /// 
            /// </summary>
            private Path path;

            /// <summary>
            /// 
            /// </summary>
            private Paint bitmapPaint;

            /// <summary>
            /// 
            /// </summary>
            private Paint paint;

            /// <summary>
            /// 
            /// </summary>
            private bool allowClear;

            /// <summary>
            /// 
            /// </summary>
            private readonly bool isErasable;

            /// <summary>
            /// 
            /// </summary>
            private Bitmap deleteBmp;

            /// <summary>
            /// 
            /// </summary>
            private float minX;

            /// <summary>
            /// 
            /// </summary>
            private float maxX;

            /// <summary>
            /// 
            /// </summary>
            private float minY;

            /// <summary>
            /// 
            /// </summary>
            private float maxY;

            /// <summary>
            /// 
            /// </summary>
            /// <param name="ctx"></param>
            public SignatureView(Context ctx) : base(ctx)
            {
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="javaReference"></param>
            /// <param name="transfer"></param>
            public SignatureView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="ctx"></param>
            /// <param name="allowUserClear"></param>
            /// <param name="workflowEngine"></param>
            public SignatureView(Context ctx, bool allowUserClear, WorkflowEngine workflowEngine) : base(ctx)
            {
                //////////////////// source : http://adndevblog.typepad.com/cloud_and_mobile/2015/05/how-to-create-a-simple-custom-signature-control-for-xamarinandroid.html
                this.allowClear = allowUserClear;
                // isErasable keeps the constructor's setting for the view's lifetime. allowClear
                // is switched off during a stroke and restored from isErasable on each lift.
                this.isErasable = allowUserClear;
                // The engine must be set before CheckState runs, because CheckState uses it to
                // load the delete icon for erasable pads.
                this.Engine = workflowEngine ?? throw new ArgumentNullException(nameof(workflowEngine));
                // CheckState builds the paints, an empty path and, for erasable pads, the icon.
                // The bitmap waits for OnSizeChanged, since it needs the view's size.
                this.CheckState();
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="engine"></param>
            internal void RebindDataSource(WorkflowEngine engine)
            {
                // Only the engine reference changes here. An icon that CheckState already loaded
                // is not loaded again.
                this.Engine = engine;
            }

            /// <summary>
            /// 
            /// </summary>
            [XmlIgnore]
            internal WorkflowEngine Engine { get; private set; }

            /// <summary>
            /// 
            /// </summary>
            private void CheckState()
            {
                // Each part is built only when it is missing, so CheckState can run on every touch
                // without creating new objects. The icon is loaded only while allowClear is true.
                if (this.allowClear && this.deleteBmp == null)
                {
                    this.deleteBmp = ImageTools.GetImage(EmbeddedMediasEnum.Delete, this.Engine.CreateWorkflowContext());
                }

                if (this.paint == null)
                {
                    // Draws a black 6 px stroke with round joins and caps, smoothed by
                    // anti-aliasing and dither.
                    this.paint = new Paint
                    {
                        AntiAlias = true,
                        Dither = true,
                        Color = Color.Black,
                        StrokeWidth = 6,
                        StrokeJoin = Paint.Join.Round,
                        StrokeCap = Paint.Cap.Round
                    };
                    this.paint.SetStyle(Paint.Style.Stroke);
                }

                if (this.path == null)
                {
                    // A new path means nothing has been drawn yet, so the pad is marked empty.
                    this.IsEmpty = true;
                    this.path = new Path();
                }

                if (this.bitmapPaint == null)
                {
                    // bitmapPaint is used in OnDraw to copy the committed bitmap onto the screen.
                    this.bitmapPaint = new Paint(PaintFlags.Dither) {Color = Color.White};
                }
            }

            /// <summary>
            /// 
            /// </summary>
            public bool IsEmpty { get; private set; }

            /// <summary>
            /// 
            /// </summary>
            public void Clear()
            {
                // Rebuilds the pad at the view's current size. If either dimension is zero, the
                // old bitmap and canvas are only dropped and none are made.
                this.Clear(this.Width, this.Height);
            }


            /// <summary>
            /// What is clearing memory not used is the GC, using GC.Collect() is very bad practice
            /// clearing an image is not a memory usage peak, it's because the image does not exist anymore in the function scope, so GC will be able to clear it
            /// </summary>
            /// <param name="w"></param>
            /// <param name="h"></param>
            private void Clear(int w, int h)
            {
                // Destroy bitmap
                if (this.bitmap != null)
                {
                    // The old bitmap and canvas are released before new ones are made, so a
                    // rebuild does not hold both at once.
                    this.bitmap.SafeDispose();
                    this.bitmap = null;
                }

                // Destroy canvas
                if (this.canvas != null)
                {
                    this.canvas.SafeDispose();
                    this.canvas = null;
                }

                // Create new bitmap
                if (w > 0 && h > 0)
                {
                    // Argb8888 uses 4 bytes per pixel, so a 1080 by 600 view needs about 2.6 MB.
                    this.bitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888, false);
                    if (this.bitmap != null)
                    {
                        if (this.path == null)
                        {
                            this.path = new Path();
                        }
                        else
                        {
                            // Any stroke in progress is dropped along with the old drawing.
                            this.path.Reset();
                        }

                        this.canvas = new Canvas(this.bitmap);
                        // The white fill gives the saved PNG an opaque background.
                        this.canvas.DrawColor(Color.White);
                        // minX and minY start at the far edges so that the first point accepted by
                        // TouchMove sets them lower.
                        this.minX = this.canvas.Width;
                        this.minY = this.canvas.Height;
                    }
                }

                // CheckState refills any missing paint, path or icon. IsEmpty is set after it
                // because a fresh pad holds no strokes, even when the path already existed.
                this.CheckState();
                this.IsEmpty = true;
            }

            /// <summary>
            /// Save bitmap to disk marking the location of the displayed pixel
            /// </summary>
            /// <param name="p"></param>
            public IWorkflowResponse SaveSignatureToFile(string p)
            {
                // Any exception while opening, cropping or writing is turned into a failed
                // response that carries it.
                try
                {
                    //Hack Check that this.Bitmap isn't null
                    if (this.bitmap == null || this.canvas == null)
                        return new WorkflowResponse
                        {
                            Succeeded = false,
                            ReloadCurrentForm = true,
                            StopUserInterface = true
                        };
                    // bitmapToSave starts as the full pad and switches to a cropped copy only if
                    // cropping succeeds.
                    var bitmapToSave = this.bitmap;
                    // FileMode.Create truncates an existing file, and FileShare.Read lets others
                    // read it while it is written.
                    using (var fileStream = System.IO.File.Open(p, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        // Cropping is tried only when the bitmap still matches the canvas size and
                        // both maxX and maxY are above zero. Otherwise the whole pad is saved.
                        if (this.bitmap.Width == this.canvas.Width && this.bitmap.Height == this.canvas.Height && this.maxX > 0 && this.maxY > 0)
                        {
                            #region crop bitmap
                            // tempF stays 0 unless a swap happens, and the log message below reads
                            // it to report whether the bounds were inverted.
                            float tempF = 0;
                            // If a minimum exceeds its maximum, the two are swapped so the crop
                            // width and height below do not come out negative.
                            if (this.minX > this.maxX)
                            {
                                tempF = this.minX;
                                this.minX = this.maxX;
                                this.maxX = tempF;
                            }

                            if (this.minY > this.maxY)
                            {
                                tempF = this.minY;
                                this.minY = this.maxY;
                                this.maxY = tempF;
                            }

                            // The padding is taken off each minimum, clamped at 0. For example,
                            // minX 2 becomes 0 and minX 40 becomes 37.
                            this.minX = this.minX > CropPadding ? this.minX - CropPadding : 0;
                            this.minY = this.minY > CropPadding ? this.minY - CropPadding : 0;
                            // The width is the span plus CropPadding, trimmed to the canvas edge.
                            // For example, minX 37 and maxX 478 on a 480 wide canvas give 444,
                            // which is trimmed to 480 - 37 = 443.
                            var cropWidth = (int) (this.maxX - this.minX) + CropPadding;
                            if (this.minX + cropWidth > this.canvas.Width)
                            {
                                cropWidth = this.canvas.Width - (int) this.minX;
                            }

                            // The height follows the same rule against the canvas height.
                            var cropHeight = (int) (this.maxY - this.minY) + CropPadding;
                            if (this.minY + cropHeight > this.canvas.Height)
                            {
                                cropHeight = this.canvas.Height - (int) this.minY;
                            }

                            try
                            {
                                // After this line bitmapToSave holds the cropped image, while the
                                // bitmap field keeps the full pad. A crop failure is only logged,
                                // and the uncropped bitmap is saved instead.
                                bitmapToSave = Bitmap.CreateBitmap(this.bitmap, (int) this.minX, (int) this.minY, cropWidth, cropHeight);
                            }
                            catch (Exception arrayIndexOutOfBoundsException)
                            {
                                // The message records the bitmap and canvas sizes, the bounds and
                                // the crop rectangle, and its last flag comes from tempF, which
                                // only a swap sets.
                                LoggingTools.LogError(string.Format("Failed cropping signature: Original bitmap (w={0}, h={1}), Canvas:(w:{2}, h:{3}), Boundaries:(minX:{4}, minY:{5}, maxX:{6}, maxY:{7}), Crop coords: (x={8}, y={9}, w={10}, h={11}), Inverted: {12}",
                                                                               this.bitmap?.Width,
                                                                               this.bitmap?.Height,
                                                                               this.canvas.Width,
                                                                               this.canvas.Height,
                                                                               this.minX,
                                                                               this.minY,
                                                                               this.maxX,
                                                                               this.maxY,
                                                                               (int) this.minX,
                                                                               (int) this.minY,
                                                                               cropWidth,
                                                                               cropHeight,
                                                                               ((double) tempF).NearlyEqual(0d) ? "false" : "true"), arrayIndexOutOfBoundsException, true);
                            }
                            #endregion
                        }

                        //////////////////// resize Bitmap
                        var resizeBitmap = ImageTools.ResizeBitmap(bitmapToSave, 1024, 1024);
                        // ResizeBitmap is asked for 1024 by 1024, and its result is written at PNG
                        // quality 100, a value the lossless PNG format ignores. If resizing fails,
                        // the unresized bitmap is written instead.
                        if (resizeBitmap.Succeeded)
                        {
                            resizeBitmap.Data.Compress(Bitmap.CompressFormat.Png, 100, fileStream);
                        }
                        else
                        {
                            //////////////////// The signature can be not resized for unknown reasons (no signature? or it is null?)
                            //////////////////// anyway we don't have to throw an exception for that
                            bitmapToSave?.Compress(Bitmap.CompressFormat.Png, 100, fileStream);
                        }

                        // Only a cropped copy is disposed here. The full bitmap stays with the
                        // view for further drawing.
                        if (bitmapToSave != this.bitmap)
                        {
                            bitmapToSave.SafeDispose();
                        }

                        // Success is returned from inside the using block, so the stream is closed
                        // after the PNG is written.
                        return new WorkflowResponse
                        {
                            Succeeded = true
                        };
                    }
                }
                catch (Exception e1)
                {
                    // The exception is returned in the response instead of being thrown to
                    // GetPngPathOrName.
                    return new WorkflowResponse(e1);
                }
            }


            /// <summary>
            /// 
            /// </summary>
            /// <param w="w"></param>
            /// <param h="h"></param>
            /// <param oldw="oldw"></param>
            /// <param oldh="oldh"></param>
            protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
            {
                try
                {
                    // A resize while nothing is drawn calls Clear, which rebuilds the bitmap at
                    // the view's size. A drawn signature keeps its current bitmap.
                    base.OnSizeChanged(w, h, oldw, oldh);
                    if (this.IsEmpty)
                    {
                        this.Clear();
                    }
                }

                // Do not put exception message in dispatch
                catch (ArgumentException argEx)
                {
                    // ArgumentException is passed to IgnoreThisException and other exceptions are
                    // logged, so a resize error does not escape to Android.
                    argEx.IgnoreThisException();
                }
                catch (Exception e)
                {
                    LoggingTools.LogError("Sign::OnSizeChanged", e, false);
                }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <returns></returns>
            private bool IsFucked()
            {
                // Reports the pad unusable when a paint or the bitmap is missing or the bitmap was
                // recycled. An exception during the check also counts as unusable.
                try
                {
                    return this.paint == null || this.bitmapPaint == null || this.bitmap == null || this.bitmap.IsRecycled;
                }
                catch(Exception e)
                {
                    e.IgnoreThisException();
                    return true;
                }

            }


            /// <summary>
            /// 
            /// </summary>
            /// <param name="c"></param>
            protected override void OnDraw(Canvas c)
            {
                try
                {
                    // Fixed android transparent background issue
                    c.DrawColor(Color.White);

                    // When this happens, it's a back to front navigation issue
                    // So, recreate canvas & bitmap
                    if (this.IsFucked())
                    {
                        // An unusable pad is rebuilt, and this frame shows only the white fill.
                        this.Clear();
                        return;
                    }

                    if (this.bitmap != null && this.bitmapPaint != null && this.path != null)
                    {
                        // Committed strokes are drawn from the bitmap first and the stroke in
                        // progress from path second, so a live stroke appears on top.
                        c.DrawBitmap(this.bitmap, 0, 0, this.bitmapPaint);
                        c.DrawPath(this.path, this.paint);
                    }

                    // The delete icon sits in the top-right corner and is hidden while allowClear
                    // is false, that is, during a stroke.
                    if (this.allowClear && this.deleteBmp != null)
                    {
                        c.DrawBitmap(this.deleteBmp, this.Width - this.deleteBmp.Width, 0, this.paint);
                    }
                }

                // Do not put exception message in dispatch
                catch (ArgumentException argEx)
                {
                    argEx.IgnoreThisException();
                }
                catch (Exception e)
                {
                    LoggingTools.LogError("Sign::OnDraw", e, false);
                }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            public override bool OnTouchEvent(MotionEvent e)
            {
                try
                {
                    // When this happens, it's a back to front navigation issue
                    // So, recreate canvas & bitmap
                    if (this.IsFucked())
                    {
                        // Each touch first repairs the pad: a rebuild if it is unusable, otherwise
                        // CheckState to fill in missing parts.
                        this.Clear();
                    }
                    else
                    {
                        this.CheckState();
                    }


                    var touchX = e.GetX();
                    var touchY = e.GetY();
                    switch (e.Action)
                    {
                        case MotionEventActions.Down:
                            // allowClear is turned off for the length of the stroke, so the delete
                            // icon is hidden while drawing.
                            this.allowClear = false;
                            this.TouchStart(touchX, touchY);
                            this.Invalidate();
                            break;

                        case MotionEventActions.Move:
                            // TouchMove ignores moves smaller than TouchTolerance.
                            this.TouchMove(touchX, touchY);
                            this.Invalidate();
                            break;

                        case MotionEventActions.Up:
                            // allowClear is restored to the pad's setting before TouchUp, which
                            // lets a lift inside the icon square clear an erasable pad.
                            this.allowClear = this.isErasable;
                            this.TouchUp(touchX, touchY);
                            this.Invalidate();
                            break;
                    }
                }
                // Do not put exception message in dispatch
                catch (ArgumentException argEx)
                {
                    argEx.IgnoreThisException();
                }
                catch (Exception ex)
                {
                    LoggingTools.LogError("Sign::OnTouchEvent", ex, false);
                }

                // Returns true even after an error, so the view keeps receiving the rest of the
                // gesture.
                return true;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="px"></param>
            /// <param name="py"></param>
            private void TouchStart(float px, float py)
            {
                // When this happens, it's a back to front navigation issue
                if (this.path == null)
                {
                    // A new stroke starts with an empty path, so path holds only the stroke in
                    // progress. Earlier strokes live in the bitmap.
                    this.path = new Path();
                }
                else
                {
                    this.path.Reset();
                }

                this.path.MoveTo(px, py);
                // x and y hold the last accepted point, which becomes the control point for the
                // next curve.
                this.x = px;
                this.y = py;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="px"></param>
            /// <param name="py"></param>
            private void TouchMove(float px, float py)
            {
                // When this happens, it's a back to front navigation issue
                if (this.path == null)
                {
                    this.path = new Path();
                }

                // A move counts only if it shifts at least TouchTolerance (2 px) on one axis. For
                // example, from (10,10) a move to (11,11.5) is skipped and a move to (12,10) is
                // drawn.
                var dx = Math.Abs(px - this.x);
                var dy = Math.Abs(py - this.y);
                if (dx >= TouchTolerance || dy >= TouchTolerance)
                {
                    // The curve uses the previous point as its control point and ends halfway to
                    // the new one, which smooths the line. For example, from (10,10) to (20,14) it
                    // ends at (15,12).
                    this.path.QuadTo(this.x, this.y, (px + this.x)/2, (py + this.y)/2);
                    this.x = px;
                    this.y = py;

                    // Only accepted move points widen the crop bounds. The down point and skipped
                    // moves do not.
                    if (px < this.minX)
                    {
                        this.minX = px;
                    }

                    if (px > this.maxX)
                    {
                        this.maxX = px;
                    }

                    if (py < this.minY)
                    {
                        this.minY = py;
                    }

                    if (py > this.maxY)
                    {
                        this.maxY = py;
                    }
                }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="px"></param>
            /// <param name="py"></param>
            private void TouchUp(float px, float py)
            {
                // Off by x pixels to ensure DELETE is
                // really what the user targeted.
                if (this.allowClear && this.deleteBmp != null && py <= this.deleteBmp.Height && px >= this.Width - this.deleteBmp.Width)
                {
                    // A lift inside the icon-sized square at the top-right corner clears the whole
                    // pad. Because only the lift point is tested, a stroke that ends there is lost
                    // rather than drawn.
                    this.Clear();
                }
                else
                {
                    // Pen was lifted, treat as completed path
                    if (this.canvas != null && this.path != null)
                    {
                        // LineTo ends the stroke at the last accepted point, not at the lift
                        // point, and the path is then drawn into the bitmap.
                        this.path.LineTo(this.x, this.y);
                        this.canvas.DrawPath(this.path, this.paint);

                        // Any lift that reaches this branch with a canvas marks the pad as signed,
                        // so a tap with no move also counts.
                        this.IsEmpty = false;
                        // Reset empties the path, so OnDraw now shows the stroke only through the
                        // bitmap.
                        this.path.Reset();
                    }
                }
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // With disposing true, the paints, path, bitmap and canvas are released before
                    // the base View is disposed.
                    this.paint?.SafeDispose();
                    this.bitmapPaint?.SafeDispose();
                    this.path?.SafeDispose();
                    this.bitmap?.SafeDispose();
                    this.canvas?.SafeDispose();
                }

                base.Dispose(disposing);
            }
        }
    }
}
