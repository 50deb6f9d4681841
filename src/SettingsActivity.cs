/*
 * Edits the settings of the three installations and their icon slots. The chooser lists all three,
 * disabled ones too, so a chooser position is the installation index itself. Choosing one sets
 * MainActivity.IdCurrPlant at once and refills the fields from Dati. Tapping a slot opens
 * IconActivity with that slot's index, and OnResume redraws the slot list on return. Save copies
 * the fields into Dati.datiUtente, stores them and closes the screen; reset calls ResetUserData,
 * reads the data again and redraws while staying open.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace SelectSMS
{
    /// <summary>
    /// Settings of the three installations; the one chosen here becomes the current one.
    /// </summary>
    [Activity(Label = "Impostazioni")]
    public class SettingsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Settings);

            Spinner  spnImpianti = FindViewById<Spinner> (Resource.Id.spnImpianti);
            Spinner  spnModello  = FindViewById<Spinner> (Resource.Id.spnModello);
            ListView listIcone   = FindViewById<ListView>(Resource.Id.listIcone);

            Button saves = FindViewById<Button>(Resource.Id.button_salva);
            Button reset = FindViewById<Button>(Resource.Id.button_reset);

            // Model positions index Dati.modelli, and tipocentrale keeps that position, so
            // tipocentrale 2 selects the third model.
            spnModello.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Dati.modelli);
            spnImpianti.ItemSelected += Impianti_ItemSelected;
            listIcone.ItemClick += Icone_ItemClick;
            saves.Click += SalvaButton_Click;
            reset.Click += RipristinaButton_Click;

            ShowImpianti();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // IconActivity may have changed a slot
            ShowIcone();
        }

        // installation names in the chooser, and the fields of the current one
        private void ShowImpianti()
        {
            Spinner spnImpianti = FindViewById<Spinner>(Resource.Id.spnImpianti);

            List<string> nomi = new List<string>();
            // Unlike MainActivity, this list has no enabled filter, so Impianti_ItemSelected can
            // use e.Position as the index.
            for (int cont_users = 0; cont_users < 3; cont_users++)
            {
                nomi.Add(Dati.datiUtente[cont_users].nomeimpianto);
            }
            spnImpianti.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, nomi);
            spnImpianti.SetSelection(MainActivity.IdCurrPlant);
            ShowImpianto();
        }

        private void ShowImpianto()
        {
            Dati.DatiUtente impianto = Dati.datiUtente[MainActivity.IdCurrPlant];

            FindViewById<Switch>  (Resource.Id.stcAbilitato).Checked   = impianto.enabled;
            FindViewById<EditText>(Resource.Id.textNomeImpianto).Text  = impianto.nomeimpianto;
            FindViewById<Spinner> (Resource.Id.spnModello).SetSelection(impianto.tipocentrale);
            FindViewById<EditText>(Resource.Id.textNumeroSim).Text     = impianto.numerosim;
            FindViewById<EditText>(Resource.Id.textNomeArea).Text      = impianto.nomearea;
            FindViewById<Switch>  (Resource.Id.stcPassword).Checked    = impianto.enpassword;
            FindViewById<EditText>(Resource.Id.textPassword).Text      = impianto.password;
            ShowIcone();
        }

        // the twelve slots of the current installation: number and both titles
        private void ShowIcone()
        {
            List<string> icone = new List<string>();
            foreach (Dati.Icona icona in Dati.datiUtente[MainActivity.IdCurrPlant].icons)
            {
                // Count is read before the add, so numbers start at 1: the first slot shows as "1"
                // and its two titles, while its list position stays 0.
                icone.Add((icone.Count + 1) + " " + icona.Title1 + " " + icona.Title2);
            }
            FindViewById<ListView>(Resource.Id.listIcone).Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, icone);
        }

        private void Impianti_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Switching refills every field from Dati, so unsaved edits to the previous
            // installation are lost; the new choice is also current on the main screen even
            // without saving.
            MainActivity.IdCurrPlant = e.Position;
            ShowImpianto();
        }

        private void Icone_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent intent = new Intent(this, typeof(IconActivity));
            // The 0-based list position goes as the int extra "IconIndex", one less than the
            // number shown.
            intent.PutExtra("IconIndex", e.Position);
            StartActivity(intent);
        }

        private void SalvaButton_Click(object sender, EventArgs e)
        {
            // Through the array element: DatiUtente is a struct.
            int id = MainActivity.IdCurrPlant;
            // All seven fields are taken from the views as they stand and written into the
            // installation chosen in the chooser.
            Dati.datiUtente[id].enabled      = FindViewById<Switch>  (Resource.Id.stcAbilitato).Checked;
            Dati.datiUtente[id].nomeimpianto = FindViewById<EditText>(Resource.Id.textNomeImpianto).Text;
            Dati.datiUtente[id].tipocentrale = FindViewById<Spinner> (Resource.Id.spnModello).SelectedItemPosition;
            Dati.datiUtente[id].numerosim    = FindViewById<EditText>(Resource.Id.textNumeroSim).Text;
            Dati.datiUtente[id].nomearea     = FindViewById<EditText>(Resource.Id.textNomeArea).Text;
            Dati.datiUtente[id].enpassword   = FindViewById<Switch>  (Resource.Id.stcPassword).Checked;
            Dati.datiUtente[id].password     = FindViewById<EditText>(Resource.Id.textPassword).Text;

            // Stored before ReloadIcone and Finish; MainActivity's OnResume then rebuilds its
            // chooser from the new enabled flags.
            Dati.SaveUserData();
            Dati.ReloadIcone();

            Finish();
        }

        private void RipristinaButton_Click(object sender, EventArgs e)
        {
            // The data is read back after the reset and the whole screen redrawn, keeping
            // IdCurrPlant; unlike save, the activity stays open.
            Dati.ResetUserData();
            Dati.ReadUserData();
            Dati.ReloadIcone();
            ShowImpianti();
        }
    }
}
