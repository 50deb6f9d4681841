/*
 * Lists the enabled installations in a chooser, shows the icons of the current one in a grid and
 * sends an SMS when an icon is tapped. OnCreate loads the user data once and wires the views.
 * OnResume runs after it and again on each return from SettingsActivity, rebuilding the chooser
 * and refreshing the grid. IdCurrPlant is shared with SettingsActivity, which sets it too. A tap
 * may first ask for the password, then SendSms checks the text and SIM number and hands the
 * message to SmsManager.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Telephony;
using Android.Widget;

namespace SelectSMS
{
    /// <summary>
    /// Main screen: the enabled installations to choose from and the enabled icons of the current
    /// one in a grid; tapping an icon sends its command by SMS.
    /// </summary>
    [Activity(Label = "SelectSMS", MainLauncher = true)]
    public class MainActivity : Activity
    {
        // current installation, index into Dati.datiUtente
        public static int IdCurrPlant = 0;

        private ImageAdapter adapter;
        // installation index of each spnImpianto item
        private List<int> impianti = new List<int>();

        /// <summary>
        /// Only wires the views; the chooser gets its items in OnResume, so names changed in
        /// settings show on return.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Main);

            Dati.ReadUserData();

            GridView gridview = FindViewById<GridView>(Resource.Id.gridview);
            adapter = new ImageAdapter(this);
            gridview.Adapter = adapter;
            gridview.ItemClick += Gridview_ItemClick;

            Spinner spnImpianto = FindViewById<Spinner>(Resource.Id.spnImpianto);
            spnImpianto.ItemSelected += Impianto_ItemSelected;

            Button impostazioni = FindViewById<Button>(Resource.Id.button_impostazioni);
            impostazioni.Click += (sender, e) => StartActivity(typeof(SettingsActivity));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The first installation is always enabled (Dati saves it so).
            List<string> nomi = new List<string>();
            impianti.Clear();
            // There are three installations, a fixed count. Index 0 is always taken, so impianti
            // is never empty and impianti[0] below cannot fail; with only 0 and 2 enabled,
            // impianti is [0, 2].
            for (int cont_users = 0; cont_users < 3; cont_users++)
            {
                if (cont_users == 0 || Dati.datiUtente[cont_users].enabled)
                {
                    impianti.Add(cont_users);
                    nomi.Add(Dati.datiUtente[cont_users].nomeimpianto);
                }
            }
            // Falls back when the current installation was disabled in settings: IdCurrPlant 1
            // with impianti [0, 2] becomes 0.
            if (!impianti.Contains(IdCurrPlant))
            {
                IdCurrPlant = impianti[0];
            }

            Spinner spnImpianto = FindViewById<Spinner>(Resource.Id.spnImpianto);
            spnImpianto.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, nomi);
            // The chooser wants a position, not an installation index: with impianti [0, 2] and
            // IdCurrPlant 2 it selects position 1.
            spnImpianto.SetSelection(impianti.IndexOf(IdCurrPlant));

            // Runs only once IdCurrPlant has its final value; NotifyDataSetChanged then makes the
            // grid ask its adapter again.
            Dati.ReloadIcone();
            adapter.NotifyDataSetChanged();
        }

        private void Impianto_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            IdCurrPlant = impianti[e.Position];
            Dati.ReloadIcone();
            adapter.NotifyDataSetChanged();
        }

        private void Gridview_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // With a password, the SMS goes only after OK and an exact, case-sensitive match; the
            // lambda keeps the tapped position until then, and Cancel sends nothing.
            if (Dati.datiUtente[IdCurrPlant].enpassword)
            {
                EditText password = new EditText(this);
                new AlertDialog.Builder(this)
                    .SetTitle("Password")
                    .SetView(password)
                    .SetPositiveButton("OK", (s, a) =>
                    {
                        if (password.Text == Dati.datiUtente[IdCurrPlant].password)
                        {
                            SendSms(e.Position);
                        }
                        else
                        {
                            Toast.MakeText(this, "Password errata", ToastLength.Short).Show();
                        }
                    })
                    .SetNegativeButton("Annulla", (s, a) => { })
                    .Show();
            }
            else
            {
                SendSms(e.Position);
            }
        }

        // send the icon's command to the SIM of the current installation
        private void SendSms(int position)
        {
            string testo  = Dati.GetSmsToSend(position);
            string numero = Dati.datiUtente[IdCurrPlant].numerosim;

            // Checked in this order, so an unset model is reported before a missing number; an
            // empty number or text must not reach SendTextMessage, which on Android throws for
            // either.
            if (testo == "Non impostato")
            {
                Toast.MakeText(this, "Modello centrale non impostato", ToastLength.Short).Show();
            }
            else if (numero == "")
            {
                Toast.MakeText(this, "Numero SIM non impostato", ToastLength.Short).Show();
            }
            else if (testo == "")
            {
                Toast.MakeText(this, "Testo SMS vuoto", ToastLength.Short).Show();
            }
            else
            {
                // No sent or delivery intents are given, so the toast only means the message was
                // handed to the system.
                SmsManager.Default.SendTextMessage(numero, null, testo, null, null);
                Toast.MakeText(this, "SMS inviato: " + testo, ToastLength.Short).Show();
            }
        }
    }
}
