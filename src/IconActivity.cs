/*
 * Edits one icon slot of the current plant: it loads the slot into the form controls, lets the
 * user pick an image with a seek bar over Dati.im, and on save writes the values into
 * Dati.datiUtente, rebuilds Dati.Icone, stores everything and closes. The slot index arrives in
 * the "IconIndex" extra; OnCreate wires the events and OnResume fills the controls once. The reset
 * button refills the form with the slot's defaults without storing them.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace SelectSMS
{
    [Activity(Label = "Imposta Icona")]
    public class IconActivity : Activity
    {
        /// <summary>
        /// Slot index 0 to 11 in the current plant's icons array, not a position in Dati.Icone.
        /// </summary>
        private int _index;
        /// <summary>
        /// Kept only on this instance, so a recreated activity fills the form again.
        /// </summary>
        private bool _loaded;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.IconLayout);

            // Get the controls from the layout resource
            // and attach the events to them
            int.TryParse(Intent.GetStringExtra("IconIndex"), out _index);
            SeekBar   skbImage   = FindViewById<SeekBar>  (Resource.Id.skbImage);

            Button saves = FindViewById<Button>(Resource.Id.button_salva);
            Button reset = FindViewById<Button>(Resource.Id.button_reset);

            // Only the seek bar and the two buttons get handlers; the other controls are read when
            // saving.
            skbImage.ProgressChanged += SeekBar_ProgressChanged;
            saves.Click += SalvaButton_Click;
            reset.Click += RipristinaButton_Click;

        }

        private void RipristinaButton_Click( object sender, EventArgs e )
        {
            ImageView imvIcon = FindViewById<ImageView>(Resource.Id.imvIcon);
            TextView  nIcon   = FindViewById<TextView> (Resource.Id.nIcon);
            SeekBar   skbImage   = FindViewById<SeekBar> (Resource.Id.skbImage);
            Switch    stcEnabled = FindViewById<Switch>  (Resource.Id.stcEnabled);
            EditText  textTitle1 = FindViewById<EditText>(Resource.Id.textTitle1);
            EditText  textTitle2 = FindViewById<EditText>(Resource.Id.textTitle2);
            EditText  textSms    = FindViewById<EditText>(Resource.Id.textSms);

            // Shows the slot's default image: the first twelve entries of im follow the slot
            // order, so slot _index gets im[_index].
            int resourceImage = Resources.GetIdentifier(Dati.im[_index] + "_on", "drawable", PackageName);
            imvIcon.SetImageResource(resourceImage);
            // Seek bar and counter move to the same entry; for example slot 0 shows "1 / 19".
            skbImage.Progress = _index;
            nIcon.Text = (_index + 1) + " / " + Dati.im.Length;
            stcEnabled.Checked = Dati.en[_index];
            textTitle1.Text = Dati.t1[_index];
            textTitle2.Text = Dati.t2[_index];
            // Nothing is stored here; the defaults stay only in the form until Save is pressed.
            textSms.Text = Dati.GetDefaultSmsText(_index);
        }

        private void SalvaButton_Click(object sender, EventArgs e)
        {
            SeekBar   skbImage   = FindViewById<SeekBar>   (Resource.Id.skbImage);
            Switch    stcEnabled = FindViewById<Switch>    (Resource.Id.stcEnabled);
            EditText  textTitle1 = FindViewById<EditText>  (Resource.Id.textTitle1);
            EditText  textTitle2 = FindViewById<EditText>  (Resource.Id.textTitle2);
            EditText  textSms    = FindViewById<EditText>  (Resource.Id.textSms);

            // Fields are written straight into the array element; the image name is the im entry
            // at the seek bar's position.
            Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Enabled = stcEnabled.Checked;
            Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Image = Dati.im[skbImage.Progress];
            Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Title1 = textTitle1.Text;
            Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Title2 = textTitle2.Text;
            // SetSmsText stores the text in the variant for the plant's controller type; for type
            // 0 it is dropped.
            Dati.SetSmsText(_index, textSms.Text);

            // ReloadIcone runs before SaveUserData, so Icone copies Sms1 as it stands before
            // SaveUserData rebuilds the first six texts of a type 1 plant.
            Dati.ReloadIcone();
            Dati.SaveUserData();

            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Fill the controls once; coming back to the form keeps the unsaved edits
            if (_loaded) return;
            // Set before filling so later resumes skip this block. The index is then read as an
            // int extra, which replaces the value OnCreate parsed and is 0 when the key is absent.
            _loaded = true;
            // Find returned index value and set icon to this position
            _index = Intent.Extras.GetInt("IconIndex");

            ImageView imvIcon = FindViewById<ImageView>(Resource.Id.imvIcon);
            TextView  nIcon   = FindViewById<TextView> (Resource.Id.nIcon);
            SeekBar   skbImage   = FindViewById<SeekBar> (Resource.Id.skbImage);
            Switch    stcEnabled = FindViewById<Switch>  (Resource.Id.stcEnabled);
            EditText  textTitle1 = FindViewById<EditText>(Resource.Id.textTitle1);
            EditText  textTitle2 = FindViewById<EditText>(Resource.Id.textTitle2);
            EditText  textSms    = FindViewById<EditText>(Resource.Id.textSms);

            int resourceImage = Resources.GetIdentifier(Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Image + "_on", "drawable", PackageName);
            imvIcon.SetImageResource(resourceImage);

            // Finds the seek bar position of the stored image name; a name not in im leaves
            // position 0.
            int prog = 0;
            for (int x = 0; x < Dati.im.Length; x++)
            {
                if (Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Image == Dati.im[x])
                {
                    prog = x;
                    break;
                }
            }
            skbImage.Progress = prog;
            nIcon.Text = (prog + 1) + " / " + Dati.im.Length;
            stcEnabled.Checked = Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Enabled;
            textTitle1.Text = Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Title1;
            textTitle2.Text = Dati.datiUtente[MainActivity.IdCurrPlant].icons[_index].Title2;
            textSms.Text = Dati.GetSmsText(_index);
        }

        private void SeekBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            ImageView imvIcon = FindViewById<ImageView>(Resource.Id.imvIcon);
            TextView  nIcon   = FindViewById<TextView> (Resource.Id.nIcon);

            // e.Progress indexes im directly, so the bar's range has to stay within im's 19
            // entries.
            nIcon.Text = (e.Progress + 1) + " / " + Dati.im.Length;
            int resourceImage = Resources.GetIdentifier(Dati.im[e.Progress] + "_on", "drawable", PackageName);
            imvIcon.SetImageResource(resourceImage);
        }
    }
}
