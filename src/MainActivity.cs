using Android.App;
using Android.OS;
using Android.Widget;

namespace SelectSMS
{
    /// <summary>
    /// Main screen: the enabled icons of the current installation in a grid.
    /// </summary>
    [Activity(Label = "SelectSMS", MainLauncher = true)]
    public class MainActivity : Activity
    {
        // current installation, index into Dati.datiUtente
        public static int IdCurrPlant = 0;

        private ImageAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Main);

            Dati.ReadUserData();

            GridView gridview = FindViewById<GridView>(Resource.Id.gridview);
            adapter = new ImageAdapter(this);
            gridview.Adapter = adapter;
        }

        protected override void OnResume()
        {
            base.OnResume();

            Dati.ReloadIcone();
            adapter.NotifyDataSetChanged();
        }
    }
}
