// Stand-in for Android.Widget.Toast and Android.App.Dialog/ProgressDialog of Xamarin.Android:
// each shows itself as a line of the device's output.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        string text;

        /// <summary>
        /// Context and duration are ignored here.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public virtual void Show() => Android.App.DeviceHost.Print("toast: " + text);
    }
}

namespace Android.App
{
    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { }

        /// <summary>
        /// Cancelable is ignored here.
        /// </summary>
        public void SetCancelable(bool flag) { }
        /// <summary>
        /// Dialog's Show and Dismiss do nothing here, unlike Android, which opens and closes the
        /// dialog window.
        /// </summary>
        public virtual void Show() { }
        public virtual void Dismiss() { }
    }

    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }
    }

    [Register("android/app/ProgressDialog", DoNotGenerateAcw = true)]
    public class ProgressDialog : AlertDialog
    {
        string message;
        bool showing;

        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public void SetMessage(string message) { this.message = message; }

        public override void Show()
        {
            showing = true;
            DeviceHost.Print("dialog: " + message);
        }

        public override void Dismiss()
        {
            if (!showing) return;
            showing = false;
            DeviceHost.Print("dialog: dismissed");
        }
    }
}
