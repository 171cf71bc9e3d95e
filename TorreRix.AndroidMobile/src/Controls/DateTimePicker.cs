/*
 * Provides a date-and-time control in two forms, chosen by constructor: a compact summary row (an
 * image button plus date and time labels bound to SelectedDateTime) and a full picker holding a
 * DatePicker and a TimePicker inside a ViewSwitcher. Tapping the summary row opens a modal dialog
 * whose layout contains a full-form instance. Its Set button reads that instance's pickers, writes
 * the result back into the summary's SelectedDateTime and labels, and dismisses the dialog. In the
 * full form, two switch buttons flip between the date page and the time page. The accessors
 * convert between the pickers' zero-based months and DateTime's one-based months, and choose old
 * or new TimePicker properties by API level.
 */
using System;
using System.Diagnostics;
using System.Globalization;

using Android.Content;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;

using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

using JavaObject = Java.Lang.Object;

namespace TorreRix.AndroidMobile.Controls
{
	public class DateTimePicker : RelativeLayout, View.IOnClickListener
{
    /// <summary>
    /// Only the full-form constructor assigns calendar, datePicker, timePicker and viewSwitcher; in
    /// the summary form they stay null, and UpdateDateTime uses that null to tell the two forms
    /// apart.
    /// </summary>
    private readonly Calendar calendar;

    private readonly DatePicker datePicker;

    private readonly TimePicker timePicker;

    private readonly global::Android.Views.View view;

    private readonly ViewSwitcher viewSwitcher;

    /// <summary>
    /// Builds the summary form. Its three clickable views all route to OnClick, which opens the
    /// picker dialog.
    /// </summary>
    public DateTimePicker(Context context, DateTime dateTime)
        : base(context)
    {
        LayoutInflater inflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService);


        // Passing this as root with attach set to true puts the inflated layout directly inside
        // this RelativeLayout.
        this.view = inflater.Inflate(Resource.Layout.DateTimeFilterLayout, this, true);
        // The same converted size is used as the text size of both labels and, multiplied by 2.3,
        // as the button height.
        int heightPixel = (int)MathAndUnitTools.PixelToSp((FlowNumeric)9);

        //InitDate
        var buttonFilter = this.view.GetViewById<ImageView>(Resource.Id.ImageNewFilterButton);
        buttonFilter.LayoutParameters.Height = (int)(heightPixel * 2.3);
        buttonFilter.SetOnClickListener(this);
        // SelectedDateTime must be assigned before the labels below read it for their initial
        // text.
        this.SelectedDateTime = dateTime;

        this.view.GetViewById<TextView>(Resource.Id.txt_filter).TextSize = heightPixel;
        var txtFilterSelectedValue = this.view.GetViewById<TextView>(Resource.Id.filter_submit_label);
        txtFilterSelectedValue.Text = this.SelectedDateTime.ToString("dd/MM/yyyy");
        txtFilterSelectedValue.TextSize = heightPixel;
        txtFilterSelectedValue.SetOnClickListener(this);
        var txtFilterSelectedValueTime = this.view.GetViewById<TextView>(Resource.Id.txt_SelectedValueTimePicker);
        // ToShortTimeString follows the current culture, unlike the text the dialog's Set button
        // writes later.
        txtFilterSelectedValueTime.Text = this.SelectedDateTime.ToShortTimeString();
        txtFilterSelectedValueTime.TextSize = heightPixel;
        txtFilterSelectedValueTime.SetOnClickListener(this);
    }



    /// <summary>
    /// Android's inflater calls this (Context, IAttributeSet) signature for views declared in
    /// layout XML; it builds the full form with a fresh workflow context.
    /// </summary>
    public DateTimePicker(Context context, IAttributeSet attrs)
        : this(context, attrs, 0, WorkflowManager.CurrentEngine.CreateWorkflowContext())
    {
    }

    public DateTimePicker(Context context, IAttributeSet attrs, int defStyle, WorkflowContext workflowContext)
        : base(context, attrs, defStyle)
    {
        LayoutInflater inflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService);

        this.view = inflater.Inflate(Resource.Layout.DateTimePickerLayout, this, true);

        // Both pages are inflated without a parent and only become visible once they are added to
        // the switcher at the end of the constructor.
        var dateView = (LinearLayout)inflater.Inflate(Resource.Layout.DatePickerLayout, null);
        var timeView = (LinearLayout)inflater.Inflate(Resource.Layout.TimePickerLayout, null);
        // The calendar is used only to split today's date into year, month and day, and inside the
        // date listener.
        this.calendar = new GregorianCalendar(GregorianCalendarTypes.TransliteratedFrench);

        this.viewSwitcher = this.GetViewById<ViewSwitcher>(Resource.Id.viewSwitcher);

        this.datePicker = dateView.GetViewById<DatePicker>(Resource.Id.date_picker);
        // Calendar months run from 1 to 12 while DatePicker months run from 0 to 11, so in March
        // GetMonth returns 3 and the picker receives 2.
        this.datePicker.Init(this.calendar.GetYear(DateTimeTools.GetToday(workflowContext)), this.calendar.GetMonth(DateTimeTools.GetToday(workflowContext)) - 1, this.calendar.GetDayOfMonth(DateTimeTools.GetToday(workflowContext)),
            new DateChangedListener((DatePicker picker, int year, int month, int day) =>
            {
                // Adds 1 back to the picker's zero-based month before building the DateTime.
                var date = this.calendar.ToDateTime(year, month + 1, day, this.GetHourOfDay(), this.GetMinute(), 0, 0);
            }));
#pragma warning disable 618
        //obsolètes pour SDK >= 24, alors que la méthode n'existe que à partir de l'API 24... c'est tordu !
        if ((int)global::Android.OS.Build.VERSION.SdkInt < 24)
        {
            // Hides the calendar grid only below API 24, so the date picker shows just its
            // spinner-style fields on those versions.
            this.datePicker.CalendarViewShown = false;
        }
#pragma warning restore 618

        this.timePicker = timeView.GetViewById<TimePicker>(Resource.Id.time_picker);
        this.timePicker.SetOnTimeChangedListener(new TimeChangedListener((TimePicker picker, int hour, int minute) =>
        {
            this.calendar.ToDateTime(this.GetYear(), this.GetMonth() + 1, this.GetDayOfMonth(), hour, minute, 0, 0);
        }));
        // Each switch button uses the same OnClick handler as the summary views; OnClick tells
        // them apart by view id.
        this.GetViewById(Resource.Id.datetime_switch_time_date).SetOnClickListener(this);
        this.GetViewById(Resource.Id.datetime_switch_date_time).SetOnClickListener(this);

        Debug.WriteLine($"Calendar date : {calendar}");

        // The order matters: the date page at index 0 is shown first, and OnClick relies on
        // ShowPrevious reaching it and ShowNext reaching the time page at index 1.
        this.viewSwitcher.AddView(dateView, 0);
        this.viewSwitcher.AddView(timeView, 1);
    }

   

    public DateTime SelectedDateTime { get; set; }

    public void OnClick(global::Android.Views.View v)
    {
        try
        {
            // While the control is disabled, every tap is ignored, including the switch buttons.
            if (!this.Enabled)
            {
                return;
            }

            // Only the summary form's views carry these ids, so only the summary form opens the
            // dialog.
            if(v.Id == Resource.Id.ImageNewFilterButton || v.Id == Resource.Id.filter_submit_label || v.Id == Resource.Id.txt_SelectedValueTimePicker)
            {
                this.ShowDateTimeDialog();
            }
            switch (v.Id)
            {
                // The pressed button disables itself and re-enables the other one, so the two
                // buttons alternate and each tap moves exactly one page.
                case Resource.Id.datetime_switch_date_time:

                    v.Enabled = false;
                    this.GetViewById(Resource.Id.datetime_switch_time_date).Enabled = true;
                    this.viewSwitcher.ShowPrevious();
                    break;

                case Resource.Id.datetime_switch_time_date:

                    v.Enabled = false;
                    this.GetViewById(Resource.Id.datetime_switch_date_time).Enabled = true;
                    this.viewSwitcher.ShowNext();
                    break;
            }
        }
        catch (Exception exception)
        {
            // Exceptions are logged and swallowed, so a failing tap leaves the control as it was
            // instead of crashing the UI thread.
            LoggingTools.LogError("DateTimePickerOnClick()", exception);
        }
    }


    /// <summary>
    /// Builds a new dialog on every call; the full-form picker inside it starts at today's date,
    /// not at SelectedDateTime.
    /// </summary>
    private void ShowDateTimeDialog()
    {
        var modalDialog = new global::Android.App.Dialog(Context);
        var dialogView = (RelativeLayout)((LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.DateTimeDialog, null);
        var dateTimePicker = dialogView.GetViewById<DateTimePicker>(Resource.Id.dialog_datetime_picker);

        string time12or24 = Settings.System.GetString(AndroidContext.GetAndroidContentContext().ContentResolver, "time_12_24");
        // The time format follows the system setting: a null value or "12" gives the 12-hour view,
        // and any other value gives the 24-hour view.
        bool use24HView = time12or24 != null && !time12or24.Equals("12");
        dialogView.GetViewById<Android.Widget.Button>(Resource.Id.dateTime_set).Click += (object sender, EventArgs args) =>
        {
            try
            {
                // The focus is cleared before the picker values are read, so the fields of the
                // dialog's picker are no longer focused when the values are taken.
                dateTimePicker.ClearFocus();

                // The date label receives the unpadded d/M/yyyy text, unlike the dd/MM/yyyy text
                // the constructor writes.
                this.GetViewById<TextView>(Resource.Id.filter_submit_label).Text = dateTimePicker.GetFormatedDate();
                // The month needs +1 here because the dialog picker's GetMonth returns the
                // DatePicker's zero-based month.
                this.SelectedDateTime = new DateTime(dateTimePicker.GetYear(),
                                                 dateTimePicker.GetMonth() + 1,
                                                 dateTimePicker.GetDayOfMonth(),
                                                 dateTimePicker.GetHourOfDay(),
                                                 dateTimePicker.GetMinute(),
                                                 0);

                // Minutes are zero-padded to two digits, so 9:05 is displayed as "9:05". Both branches print
                // the 0–23 hour.
                if (dateTimePicker.Is24HourView())
                {
                    this.GetViewById<TextView>(Resource.Id.txt_SelectedValueTimePicker).Text = dateTimePicker.GetHourOfDay().ToString(CultureInfo.InvariantCulture) + ":" + dateTimePicker.GetMinute().ToString("00", CultureInfo.InvariantCulture);
                }
                else
                {
                    // The only difference from the 24-hour branch is the trailing space.
                    this.GetViewById<TextView>(Resource.Id.txt_SelectedValueTimePicker).Text = dateTimePicker.GetHourOfDay().ToString(CultureInfo.InvariantCulture) + ":" + dateTimePicker.GetMinute().ToString("00", CultureInfo.InvariantCulture) + " ";
                }
                if (modalDialog.IsShowing)
                {
                    modalDialog.Dismiss();
                }
            }
            catch (System.Exception ex)
            {
                AndroidFileLogger.Instance.Logger.Error(nameof(DateTimePicker) + "::" + nameof(ShowDateTimeDialog) + "::Click()" , ex);
            }

        };
        var caceddl = dialogView.GetViewById<Android.Widget.Button>(Resource.Id.button_datetime_cancel);
        var currrentDialog = modalDialog;
         caceddl.Click +=(object sender, EventArgs args) =>
        {

                    // Cancel closes the dialog without touching SelectedDateTime or the labels.
                    currrentDialog.Cancel();
        };
                // The 12/24-hour mode is applied before the dialog is shown, so the time page
                // opens in the system's format.
                dateTimePicker.SetIs24HourView(use24HView);
        modalDialog.RequestWindowFeature(1);
        modalDialog.SetContentView(dialogView);
        modalDialog.Show();

    }


    #region DateTimePicker's utilities

    public int GetYear()
    {
        return datePicker.Year;
    }

    /// <summary>
    /// Returns the DatePicker's zero-based month (0 for January); callers add 1 to get a DateTime
    /// month.
    /// </summary>
    public int GetMonth()
    {
        return datePicker.Month;
    }

    public int GetDayOfMonth()
    {
        return datePicker.DayOfMonth;
    }

    /// <summary>
    /// Returns 0–23 whatever the display mode; below API 23 it reads CurrentHour, and on later
    /// versions it reads Hour.
    /// </summary>
    public int GetHourOfDay()
    {
        if ((int)global::Android.OS.Build.VERSION.SdkInt < 23)
        {
            return (int)timePicker.CurrentHour;
        }
        return this.timePicker.Hour;
    }

    private string GetFormatedDate()
    {
        // No zero padding: day 7 with month index 0 becomes "7/1/" followed by the year.
        return (this.GetDayOfMonth().ToString(CultureInfo.InvariantCulture) + "/" + (this.GetMonth() + 1).ToString(CultureInfo.InvariantCulture) + "/" + this.GetYear().ToString(CultureInfo.InvariantCulture));
    }

    public int GetMinute()
    {
        if ((int)global::Android.OS.Build.VERSION.SdkInt < 23)
        {
            return (int)timePicker.CurrentMinute;
        }
        return this.timePicker.Minute;
    }


    public void SetIs24HourView(bool is24HourView)
    {
        this.timePicker.SetIs24HourView((Java.Lang.Boolean)is24HourView);
    }

    public bool Is24HourView()
    {
        return this.timePicker.Is24HourView();
    }


    /// <summary>
    /// monthOfYear is passed straight to the DatePicker, so it must be zero-based.
    /// </summary>
    public void UpdateDate(int year, int monthOfYear, int dayOfMonth)
    {
        this.datePicker.UpdateDate(year, monthOfYear, dayOfMonth);
    }
    /// <summary>
    /// Update time of TimeView.
    /// </summary>
    /// <param name="currentHour">Hour of day( <br>A value that range from (0-23)</br></param>
    /// <param name="currentMinute">Minute( <br>A value that range from (0-59)</br></param>
    public void UpdateTime(int currentHour, int currentMinute)
    {
        // The same API-23 split as GetHourOfDay and GetMinute, used here for writing.
        if ((int)global::Android.OS.Build.VERSION.SdkInt < 23)
        {
            timePicker.CurrentHour = (Java.Lang.Integer)currentHour;
            timePicker.CurrentMinute = (Java.Lang.Integer)currentMinute;
        }
        else
        {
            timePicker.Hour = currentHour;
            timePicker.Minute = currentMinute;
        }
    }

    //Update Date and Time of DateTimeView
    public void UpdateDateTime(DateTime dt)
    {
        // In the summary form both pickers are null, so the value is stored and both labels are
        // refreshed from it. In the full form only the pickers move, and SelectedDateTime stays
        // unchanged.
        if (this.datePicker == null || this.timePicker == null)
        {
            this.SelectedDateTime = dt;
        }
        if (this.datePicker != null)
        {
            // Converts to a zero-based month: a December value (12) reaches the picker as 11.
            this.UpdateDate(dt.Year, dt.Month - 1, dt.Day);
        }
        else
        {
            this.view.GetViewById<TextView>(Resource.Id.filter_submit_label).Text = this.SelectedDateTime.ToString("dd/MM/yyyy");
        }

        if (this.timePicker != null)
        {
            this.UpdateTime(dt.Hour, dt.Minute);
        }
        else
        {
            this.view.GetViewById<TextView>(Resource.Id.txt_SelectedValueTimePicker).Text = this.SelectedDateTime.ToShortTimeString();
        }
    }
    #endregion

    #region Handled interfaces
    /// <summary>
    /// The listener classes derive from Java.Lang.Object so they can be passed to the Java widgets
    /// as implementations of the listener interfaces. Each one forwards its call to the C# delegate
    /// it was given.
    /// </summary>
    private class DateChangedListener : JavaObject, DatePicker.IOnDateChangedListener
    {
        private readonly Action<DatePicker, int, int, int> callback;

        public DateChangedListener(Action<DatePicker, int, int, int> callback)
        {
            this.callback = callback;
        }

        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            this.callback(view, year, monthOfYear, dayOfMonth);
        }
    }

    private class TimeChangedListener : JavaObject, TimePicker.IOnTimeChangedListener
    {
        private readonly Action<TimePicker, int, int> callback;

        public TimeChangedListener(Action<TimePicker, int, int> callback)
        {
            this.callback = callback;
        }

        public void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            this.callback(view, hourOfDay, minute);
        }
    }
    #endregion
}
}
