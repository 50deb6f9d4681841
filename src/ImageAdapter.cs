/*
 * Feeds the main grid from Dati.Icone: each cell is a new RelativeLayout with the icon image near
 * the top and its two caption lines at the bottom. Count follows Dati.Icone, so ReloadIcone must
 * run before the grid refreshes for changes to appear.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SelectSMS
{
    public class ImageAdapter : BaseAdapter
    {
        private Context context;

        public ImageAdapter(Context c)
        {
            context = c;
        }

        /// <summary>
        /// Positions line up with Dati.Icone, which holds the enabled icons only.
        /// </summary>
        public override int Count
        {
            // return number of elements in the current activity
            get { return (Dati.Icone.Count); }
        }

        /// <summary>
        /// No item object or id is provided; the grid works with the position alone.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        // create a new view for each item referenced by the Adapter
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A fresh layout is built on every call and convertView is not reused; with no plant
            // selected the cell stays empty.
            RelativeLayout rl = new RelativeLayout(context);

            if ( MainActivity.IdCurrPlant >= 0 )
            {
                TextView tv_1 = new TextView(context);
                TextView tv_2 = new TextView(context);
                ImageView iv = new ImageView(context);

                // set image property from selected item
                int resourceImage = context.Resources.GetIdentifier(Dati.Icone[position].Image + "_on", "drawable", context.PackageName);

                // GetIdentifier returns 0 when no drawable named image + "_on" exists.
                iv.SetImageResource(resourceImage);

                tv_1.TextAlignment = TextAlignment.Center;
                tv_2.TextAlignment = TextAlignment.Center;

                // Padding is in pixels; the 90 below the image keeps it clear of the captions.
                iv.SetPadding(0, 30, 0, 90);
                // Both captions are aligned to the bottom; this 40-pixel bottom padding lifts
                // Title1 above Title2.
                tv_1.SetPadding(0, 0, 0, 40);
                tv_2.SetPadding(0, 0, 0, 0);

                tv_1.Text = Dati.Icone[position].Title1;
                tv_2.Text = Dati.Icone[position].Title2;

                RelativeLayout.LayoutParams LIP1 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
                RelativeLayout.LayoutParams LIP2 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
                RelativeLayout.LayoutParams LIP3 = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);

                LIP1.AddRule(LayoutRules.CenterHorizontal);
                LIP2.AddRule(LayoutRules.CenterHorizontal);
                LIP2.AddRule(LayoutRules.AlignParentBottom);
                LIP3.AddRule(LayoutRules.CenterHorizontal);
                LIP3.AddRule(LayoutRules.AlignParentBottom);

                rl.AddView(iv, LIP1);
                rl.AddView(tv_1, LIP2);
                rl.AddView(tv_2, LIP3);
            }

            return rl;
        }
    }
}
