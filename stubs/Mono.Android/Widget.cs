// Stand-in for the Android framework (Mono.Android): views and widgets, named and typed as in
// Mono.Android. Nothing is rendered; the phone (stubs/Phone) draws them as text.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    public class Resource
    {
        public class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.Views
{
    public enum TextAlignment { Center = 4 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public event EventHandler Click;

        /// <summary>
        /// Padding is ignored in this stub; Android applies it.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public virtual bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return Click != null; }
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public void AddView(View child) => Children.Add(child);
        /// <summary>
        /// The layout params are dropped here; Android lays the child out by them.
        /// </summary>
        public void AddView(View child, LayoutParams @params) => AddView(child);
        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams
        {
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { }
        }
    }
}

namespace Android.Widget
{
    public enum LayoutRules { AlignParentBottom = 12, CenterHorizontal = 14 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public void AddRule(LayoutRules verb) { }
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class Switch : Button
    {
        public Switch(Context context) : base(context) { }
        public bool Checked { get; set; }
        public override bool PerformClick() { Checked = !Checked; return base.PerformClick(); }
    }

    public class ImageView : View
    {
        internal int ImageResource;
        public ImageView(Context context) : base(context) { }
        public void SetImageResource(int resId) => ImageResource = resId;
    }

    public class SeekBar : View
    {
        int progress;
        public SeekBar(Context context) : base(context) { }
        public int Max { get; set; } = 100;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        // Kept within 0..Max; every change is reported, also one made by code.
        public int Progress
        {
            get => progress;
            set
            {
                value = Math.Clamp(value, 0, Max);
                if (value == progress) return;
                progress = value;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, false));
            }
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            /// <summary>
            /// seekBar and fromUser are dropped, unlike Mono.Android, whose args carry them as
            /// SeekBar and FromUser.
            /// </summary>
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { Progress = progress; }
            public int Progress { get; }
        }
    }

    public class Toast
    {
        string text;
        /// <summary>
        /// Context and duration are ignored; Show only records the text for the screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => Host.Messages.Add("Toast: " + text);
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        // Lists draw every item from GetView each time, so there is nothing to invalidate.
        public void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context context;
        readonly IList<T> objects;
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { this.context = context; this.objects = objects; }
        public override int Count => objects.Count;
        /// <summary>
        /// Answers null at every position, unlike Android's ArrayAdapter, which answers the item
        /// there; the layout id passed in is ignored too.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => null;
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = objects[position].ToString() };
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        // The user chooses item position: a Spinner selects it, a list or grid clicks it.
        internal void Pick(int position)
        {
            if (this is Spinner spinner)
            {
                spinner.SetSelection(position);
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
            }
            else ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public class GridView : AdapterView
    {
        public GridView(Context context) : base(context) { }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
        public int SelectedItemPosition { get; private set; }
        /// <summary>
        /// Setting the selection raises no ItemSelected here, unlike Android, where a selection
        /// changed by code is also reported to the listener.
        /// </summary>
        public void SetSelection(int position) => SelectedItemPosition = position;
    }
}
