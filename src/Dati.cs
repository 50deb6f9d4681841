/*
 * Holds the settings of three plants in static arrays, loads and stores them in the private
 * "SelectSMS" SharedPreferences, and answers the screens' queries about the plant chosen in
 * MainActivity.IdCurrPlant. ReadUserData must run first: it fills each DatiUtente, including a
 * twelve-slot icons array, from stored keys or from the default tables en, t1, t2, im, s1, s2 and
 * s3. Edits go into datiUtente directly or through SetSmsText, and SaveUserData writes all three
 * plants back in one commit. ReloadIcone copies the enabled icons of the current plant into Icone,
 * which the grid reads by position, and tipocentrale picks which of an icon's three SMS texts
 * applies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Widget;

namespace SelectSMS
{
    /// <summary>
    /// All members are static, so every screen of the process shares this one copy of the data,
    /// which stays in memory until ReadUserData overwrites it.
    /// </summary>
    class Dati
    {
        /// <summary>
        /// One entry per plant, indexed by MainActivity.IdCurrPlant from 0 to 2. DatiUtente is a
        /// struct, so fields must be written through the array element, as datiUtente[i].nomearea =
        /// ...; copying an entry into a local and changing that leaves the array untouched.
        /// </summary>
        public static DatiUtente[] datiUtente = new DatiUtente[3];

        /// <summary>
        /// Enabled icons of the current plant, rebuilt by ReloadIcone; once any slot is disabled,
        /// positions here no longer match icons indexes. Because Icona is a struct, Icone[i].Sms1 =
        /// x does not compile: an element has to be read, changed and stored back.
        /// </summary>
        public static List<Icona> Icone = new List<Icona>();
        /// <summary>
        /// Display names of the controller types; their order matches the tipocentrale codes 0 to
        /// 3, so modelli[tipocentrale] names a plant's type.
        /// </summary>
        public static string[] modelli = { "Non impostato", "UNICA CLOUD-PRO-COM-LIGHT-DB9000", "DB7000-DB7000N", "S4001-S4001N" }; // 1.4 S4001 added

        /// <summary>
        /// Default nomeimpianto for plants 0, 1 and 2; ReadUserData and ResetUserData take the
        /// entry at the plant's own index.
        /// </summary>
        public static string[] impianti = { "Impianto 1", "Impianto 2", "Impianto 3" }; // 1.2

        /// <summary>
        /// Default Enabled per icon slot: the first six slots show and the six custom slots start
        /// hidden. en, t1, t2, s1, s2 and s3 each have twelve entries, one per slot, and are always
        /// indexed together.
        /// </summary>
        public static bool[]   en = { true,   true,   true,   true,   true,   true,    false,  false, false, false, false,false }; // 1.2
        /// <summary>
        /// Default Title1 per slot, which the grid draws above Title2.
        /// </summary>
        public static string[] t1 = { "Disinserimento", "Inserimento", "Inserimento", "Stato", "Stato", "Inserimento", "Personalizzato", "Personalizzato", "Personalizzato", "Personalizzato", "Personalizzato", "Personalizzato" }; // 1.2
        public static string[] t2 = { "Totale",         "Parziale 1",  "Totale",      "Area",  "SIM",   "Parziale 2", "1",              "2",              "3",              "4",              "5",              "6"              }; // 1.2
        /// <summary>
        /// Image base names; wherever an icon is drawn, the drawable named base + "_on" is looked
        /// up. The first twelve are the slot defaults and the last seven are extra choices, so im
        /// has 19 entries, and IconActivity's seek bar and its "n / 19" counter span all of them.
        /// </summary>
        public static string[] im = { "dis",            "p1",          "ontot",       "unk",   "sim",   "p2",         "n1",             "n2",             "n3",             "n4",             "n5",             "n6",
                                      "list", "no", "ok1", "ok2", "on", "off", "ta" };           // 1.2, 1.4 S4001 added list,no,ok1,ok2,on,off,ta

        /// <summary>
        /// Default Sms1 texts, used when tipocentrale is 1; custom slots 6 to 11 default to empty.
        /// For type 1 the first six are replaced by texts built from nomearea whenever data is read
        /// or saved.
        /// </summary>
        public static string[] s1 = { "<NOMEAREA=OFF>", "<NOMEAREA=PAR1>", "<NOMEAREA=TOT>", "<NOMEAREA=?>", "<=SIM>", "<NOMEAREA=PAR2>", "", "", "", "", "", "" }; // 1.3
        /// <summary>
        /// Default Sms2 texts, used when tipocentrale is 2.
        /// </summary>
        public static string[] s2 = { "<AREA1=OFF>"   , "<AREA1=PAR1>"   , "<AREA1=TOT>"   , "<AREA1=?>"   , "<CREDITO>", "<AREA1=PAR2>"  , "", "", "", "", "", "" }; // 1.3
        /// <summary>
        /// Default Sms3 texts, used when tipocentrale is 3.
        /// </summary>
        public static string[] s3 = { "<IMPIANTO=OFF>", "<IMPIANTO=PAR1>", "<IMPIANTO=TOT>", "<IMPIANTO=?>", "<CREDITO>", "<IMPIANTO=PAR2>", "", "", "", "", "", "" }; // 1.3


        /// <summary>
        /// One grid button: enabled flag, two caption lines, image base name and one SMS text per
        /// controller type. Being a mutable struct, each copy (list element, local, argument)
        /// changes independently of the others.
        /// </summary>
        public struct Icona
        {
            bool enabled;
            string title1;
            string title2;
            string image;
            string sms1;
            string sms2;
            string sms3;

            public bool Enabled  { get => enabled; set => enabled = value; }
            public string Title1 { get => title1; set => title1 = value; }
            public string Title2 { get => title2; set => title2 = value; }
            public string Image  { get => image; set => image = value; }
            public string Sms1   { get => sms1; set => sms1 = value; }
            public string Sms2   { get => sms2; set => sms2 = value; }
            public string Sms3   {
                get => sms3;
                set => sms3 = value; 
            }

            /// <summary>
            /// Sets every field; ReadUserData and ReloadIcone build all their icons through this
            /// constructor.
            /// </summary>
            public Icona(bool enabled, string title1, string title2, string image, string sms1, string sms2, string sms3)
            {
                this.enabled = enabled;
                this.title1 = title1;
                this.title2 = title2;
                this.image = image;
                this.sms1 = sms1;
                this.sms2 = sms2;
                this.sms3 = sms3;
            }
        }

        /// <summary>
        /// Stored settings of one plant; its public fields are changed in place through
        /// Dati.datiUtente[i].
        /// </summary>
        public struct DatiUtente
        {
            /// <summary>
            /// Whether the plant is in use; for plant 0 SaveUserData stores true regardless of this
            /// value.
            /// </summary>
            public bool enabled;
            public bool enpassword;
            public string password;

            /// <summary>
            /// Selects Sms1, Sms2 or Sms3 in GetSmsToSend, GetSmsText, SetSmsText and
            /// GetDefaultSmsText; any other value falls to their default branch.
            /// </summary>
            public int tipocentrale; // 0 = non configurato; 1 = Unica; 2 = DB7000; 3 = S4001
            public string numerosim;
            public string nomearea;

            public string nomeimpianto;

            /// <summary>
            /// ReadUserData creates twelve slots in the order of the default tables, and
            /// SaveUserData indexes 0 to 11, so the array has to keep that length.
            /// </summary>
            public Icona[] icons;
        }

        //read from SharedPreferences
        internal static void ReadUserData()
        {
            // Loads all three plants, falling back to defaults for any key never written, so a
            // fresh install gets plant 0 enabled, type 0 and the default icon set. Same file name
            // and mode as SaveUserData and ResetUserData, so all three share one store.
            ISharedPreferences prefs = Application.Context.GetSharedPreferences("SelectSMS", FileCreationMode.Private);
            string user = "";

            for (int cont_users=0; cont_users<3; cont_users++)
            {
                // Key prefix per plant: "u0", "u1", "u2"; for example, plant 1's SIM number lives
                // under "u1numerosim".
                user = "u" + cont_users;

                //USER1
                if(cont_users == 0) // if user enabled is the first
                {
                    // Plant 0 defaults to enabled, plants 1 and 2 to disabled.
                    datiUtente[cont_users].enabled = prefs.GetBoolean(user + "enabled", true);
                }
                else
                {
                    datiUtente[cont_users].enabled = prefs.GetBoolean(user + "enabled", false);
                }
                
                datiUtente[cont_users].enpassword = prefs.GetBoolean(user + "enpassword", false);
                datiUtente[cont_users].password = prefs.GetString(user + "password", "");
                datiUtente[cont_users].tipocentrale = prefs.GetInt(user + "tipocentrale", 0);
                datiUtente[cont_users].numerosim = prefs.GetString(user + "numerosim", "");
                datiUtente[cont_users].nomearea = prefs.GetString(user + "nomearea", "");
                // A missing name falls back to the impianti entry at the same index.
                datiUtente[cont_users].nomeimpianto = prefs.GetString(user + "nomeimpianto", impianti[cont_users]);

                // Icon keys are numbered from 1 while the default tables are indexed from 0: slot
                // 0 reads "u0icon1sms1" with default s1[0]. These twelve lines have to stay in
                // step with SaveUserData's loop, which writes the same key names.
                datiUtente[cont_users].icons = new Icona[] { new Icona(prefs.GetBoolean( user + "icon1enabled" , en[0] ), prefs.GetString(user + "icon1title1", t1[0]), prefs.GetString(user + "icon1title2", t2[0]), prefs.GetString(user + "icon1image", im[0]), prefs.GetString(user + "icon1sms1", s1[0]), prefs.GetString(user + "icon1sms2", s2[0]), prefs.GetString(user + "icon1sms3", s3[0]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon2enabled" , en[1] ), prefs.GetString(user + "icon2title1", t1[1]), prefs.GetString(user + "icon2title2", t2[1]), prefs.GetString(user + "icon2image", im[1]), prefs.GetString(user + "icon2sms1", s1[1]), prefs.GetString(user + "icon2sms2", s2[1]), prefs.GetString(user + "icon2sms3", s3[1]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon3enabled" , en[2] ), prefs.GetString(user + "icon3title1", t1[2]), prefs.GetString(user + "icon3title2", t2[2]), prefs.GetString(user + "icon3image", im[2]), prefs.GetString(user + "icon3sms1", s1[2]), prefs.GetString(user + "icon3sms2", s2[2]), prefs.GetString(user + "icon3sms3", s3[2]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon4enabled" , en[3] ), prefs.GetString(user + "icon4title1", t1[3]), prefs.GetString(user + "icon4title2", t2[3]), prefs.GetString(user + "icon4image", im[3]), prefs.GetString(user + "icon4sms1", s1[3]), prefs.GetString(user + "icon4sms2", s2[3]), prefs.GetString(user + "icon4sms3", s3[3]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon5enabled" , en[4] ), prefs.GetString(user + "icon5title1", t1[4]), prefs.GetString(user + "icon5title2", t2[4]), prefs.GetString(user + "icon5image", im[4]), prefs.GetString(user + "icon5sms1", s1[4]), prefs.GetString(user + "icon5sms2", s2[4]), prefs.GetString(user + "icon5sms3", s3[4]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon6enabled" , en[5] ), prefs.GetString(user + "icon6title1", t1[5]), prefs.GetString(user + "icon6title2", t2[5]), prefs.GetString(user + "icon6image", im[5]), prefs.GetString(user + "icon6sms1", s1[5]), prefs.GetString(user + "icon6sms2", s2[5]), prefs.GetString(user + "icon6sms3", s3[5]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon7enabled" , en[6] ), prefs.GetString(user + "icon7title1", t1[6]), prefs.GetString(user + "icon7title2", t2[6]), prefs.GetString(user + "icon7image", im[6]), prefs.GetString(user + "icon7sms1", s1[6]), prefs.GetString(user + "icon7sms2", s2[6]), prefs.GetString(user + "icon7sms3", s3[6]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon8enabled" , en[7] ), prefs.GetString(user + "icon8title1", t1[7]), prefs.GetString(user + "icon8title2", t2[7]), prefs.GetString(user + "icon8image", im[7]), prefs.GetString(user + "icon8sms1", s1[7]), prefs.GetString(user + "icon8sms2", s2[7]), prefs.GetString(user + "icon8sms3", s3[7]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon9enabled" , en[8] ), prefs.GetString(user + "icon9title1", t1[8]), prefs.GetString(user + "icon9title2", t2[8]), prefs.GetString(user + "icon9image", im[8]), prefs.GetString(user + "icon9sms1", s1[8]), prefs.GetString(user + "icon9sms2", s2[8]), prefs.GetString(user + "icon9sms3", s3[8]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon10enabled", en[9] ), prefs.GetString(user + "icon10title1", t1[9]), prefs.GetString(user + "icon10title2", t2[9]), prefs.GetString(user + "icon10image", im[9]), prefs.GetString(user + "icon10sms1", s1[9]), prefs.GetString(user + "icon10sms2", s2[9]), prefs.GetString(user + "icon10sms3", s3[9]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon11enabled", en[10]), prefs.GetString(user + "icon11title1", t1[10]),prefs.GetString(user + "icon11title2", t2[10]),prefs.GetString(user + "icon11image", im[10]),prefs.GetString(user + "icon11sms1", s1[10]),prefs.GetString(user + "icon11sms2", s2[10]),prefs.GetString(user + "icon11sms3", s3[10]) ),
                                                             new Icona(prefs.GetBoolean( user + "icon12enabled", en[11]), prefs.GetString(user + "icon12title1", t1[11]),prefs.GetString(user + "icon12title2", t2[11]),prefs.GetString(user + "icon12image", im[11]),prefs.GetString(user + "icon12sms1", s1[11]),prefs.GetString(user + "icon12sms2", s2[11]),prefs.GetString(user + "icon12sms3", s3[11]) ),
                                                            };

                // For type 1 the first six Sms1 texts are rebuilt from nomearea instead of kept
                // from storage, so stored edits to these six are replaced on every load. Example:
                // nomearea "ZONA" gives "<ZONA=OFF>", "<ZONA=PAR1>", "<ZONA=TOT>", "<ZONA=?>",
                // "<=SIM>" and "<ZONA=PAR2>".
                if ( datiUtente[cont_users].tipocentrale == 1 /*Unica*/ )
                {
                    if (datiUtente[cont_users].nomearea != "")
                    {
                        datiUtente[cont_users].icons[0].Sms1 = "<" + datiUtente[cont_users].nomearea + "=OFF>";
                        datiUtente[cont_users].icons[1].Sms1 = "<" + datiUtente[cont_users].nomearea + "=PAR1>";
                        datiUtente[cont_users].icons[2].Sms1 = "<" + datiUtente[cont_users].nomearea + "=TOT>";
                        datiUtente[cont_users].icons[3].Sms1 = "<" + datiUtente[cont_users].nomearea + "=?>";
                        // Slot 4 carries no area name, so its text is the same with or without
                        // nomearea.
                        datiUtente[cont_users].icons[4].Sms1 = "<=SIM>";
                        datiUtente[cont_users].icons[5].Sms1 = "<" + datiUtente[cont_users].nomearea + "=PAR2>";
                    }
                    else
                    {
                        // With no area name the s1 defaults come back, which contain the literal
                        // NOMEAREA text.
                        datiUtente[cont_users].icons[0].Sms1 = s1[0];
                        datiUtente[cont_users].icons[1].Sms1 = s1[1];
                        datiUtente[cont_users].icons[2].Sms1 = s1[2];
                        datiUtente[cont_users].icons[3].Sms1 = s1[3];
                        datiUtente[cont_users].icons[4].Sms1 = s1[4];
                        datiUtente[cont_users].icons[5].Sms1 = s1[5];
                    }
                }
            }
        }

       // save on SharedPreferences
       internal static void SaveUserData()
        {
            // Writes all three plants; datiUtente must already be filled by ReadUserData, since
            // each icons array is read for twelve slots.
            ISharedPreferences prefs = Application.Context.GetSharedPreferences("SelectSMS", FileCreationMode.Private);
            // All puts go to one editor and reach storage together in the Commit at the end.
            ISharedPreferencesEditor editor = prefs.Edit();

            string user = "";
            for (int cont_users = 0; cont_users < 3; cont_users++)
            {
                user = "u" + cont_users;

                // Repeats ReadUserData's rebuild before writing, so a changed nomearea shows in
                // the first six Sms1 texts both in memory and in storage, and SetSmsText edits to
                // those six under type 1 are overwritten.
                if ( datiUtente[cont_users].tipocentrale == 1 /*Unica*/ )
                {
                    if (datiUtente[cont_users].nomearea != "")
                    {
                        datiUtente[cont_users].icons[0].Sms1 = "<" + datiUtente[cont_users].nomearea + "=OFF>";
                        datiUtente[cont_users].icons[1].Sms1 = "<" + datiUtente[cont_users].nomearea + "=PAR1>";
                        datiUtente[cont_users].icons[2].Sms1 = "<" + datiUtente[cont_users].nomearea + "=TOT>";
                        datiUtente[cont_users].icons[3].Sms1 = "<" + datiUtente[cont_users].nomearea + "=?>";
                        datiUtente[cont_users].icons[4].Sms1 = "<=SIM>";
                        datiUtente[cont_users].icons[5].Sms1 = "<" + datiUtente[cont_users].nomearea + "=PAR2>";
                    }
                    else
                    {
                        datiUtente[cont_users].icons[0].Sms1 = s1[0];
                        datiUtente[cont_users].icons[1].Sms1 = s1[1];
                        datiUtente[cont_users].icons[2].Sms1 = s1[2];
                        datiUtente[cont_users].icons[3].Sms1 = s1[3];
                        datiUtente[cont_users].icons[4].Sms1 = s1[4];
                        datiUtente[cont_users].icons[5].Sms1 = s1[5];
                    }
                }

                // Plant 0 is stored as enabled whatever its in-memory flag says.
                if (cont_users == 0) // if user enabled is the first
                {
                    editor.PutBoolean(user + "enabled", true);
                }
                else
                {
                    editor.PutBoolean(user + "enabled", datiUtente[cont_users].enabled);
                }

                editor.PutBoolean(user + "enpassword", datiUtente[cont_users].enpassword );
                editor.PutString (user + "password", datiUtente[cont_users].password);
                editor.PutInt(user + "tipocentrale", datiUtente[cont_users].tipocentrale );
                editor.PutString(user + "numerosim", datiUtente[cont_users].numerosim);
                editor.PutString(user + "nomearea", datiUtente[cont_users].nomearea);
                editor.PutString(user + "nomeimpianto", datiUtente[cont_users].nomeimpianto);

                int n = 0;
                // Writes keys icon1 to icon12 for slots 0 to 11, the same names ReadUserData
                // reads.
                for (int cont = 0; cont < 12; cont++ )
                {
                    n = cont+1;
                    editor.PutBoolean(user + "icon" + n + "enabled", datiUtente[cont_users].icons[cont].Enabled);
                    editor.PutString(user + "icon" + n + "title1", datiUtente[cont_users].icons[cont].Title1 );
                    editor.PutString(user + "icon" + n + "title2", datiUtente[cont_users].icons[cont].Title2 );
                    editor.PutString(user + "icon" + n + "image" , datiUtente[cont_users].icons[cont].Image  );
                    editor.PutString(user + "icon" + n + "sms1"  , datiUtente[cont_users].icons[cont].Sms1   );
                    editor.PutString(user + "icon" + n + "sms2", datiUtente[cont_users].icons[cont].Sms2 );
                    editor.PutString(user + "icon" + n + "sms3", datiUtente[cont_users].icons[cont].Sms3 );
                }
            }

            // Commit writes synchronously before returning, so the data is on disk when the caller
            // continues.
            editor.Commit();
        }

        // save on SharedPreferences
        internal static void ResetUserData()
        {
            // Overwrites every stored key with the value ReadUserData would use for a missing key.
            // Only storage changes; datiUtente and Icone keep their values until ReadUserData and
            // ReloadIcone run again.
            ISharedPreferences prefs = Application.Context.GetSharedPreferences("SelectSMS", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();

            string user = "";
            for (int cont_users = 0; cont_users < 3; cont_users++)
            {
                user = "u" + cont_users;

                // Same enable rule as a fresh install: plant 0 on, plants 1 and 2 off.
                if (cont_users == 0) // if user enabled is the first
                {
                    editor.PutBoolean(user + "enabled", true);
                }
                else
                {
                    editor.PutBoolean(user + "enabled", false);
                }

                editor.PutBoolean(user + "enpassword", false);
                editor.PutString(user + "password", "");
                // Type goes back to 0, so the nomearea rebuild for type 1 does not apply on the
                // next read.
                editor.PutInt(user + "tipocentrale", 0);
                editor.PutString(user + "numerosim", "");
                editor.PutString(user + "nomearea", "");
                editor.PutString(user + "nomeimpianto", impianti[cont_users]);

                int n = 0;
                for (int cont = 0; cont < 12; cont++)
                {
                    n = cont + 1;
                    // Stores the default tables for every slot, including all three SMS variants.
                    editor.PutBoolean(user + "icon" + n + "enabled", en[cont]);
                    editor.PutString (user + "icon" + n + "title1" , t1[cont]);
                    editor.PutString (user + "icon" + n + "title2" , t2[cont]);
                    editor.PutString (user + "icon" + n + "image"  , im[cont]);
                    editor.PutString (user + "icon" + n + "sms1"   , s1[cont]);
                    editor.PutString (user + "icon" + n + "sms2"   , s2[cont]);
                    editor.PutString (user + "icon" + n + "sms3"   , s3[cont]);
                }
            }

            // A single commit applies the whole reset.
            editor.Commit();
        }

        // reload icons list
        public static void ReloadIcone()
        {
            // A negative value means no plant is selected; then Icone is left as it was, not
            // cleared.
            int idCurrPlant = MainActivity.IdCurrPlant;
            
            if ( idCurrPlant >= 0 )
            {
                // Rebuilt from scratch on each call, so a disabled slot drops out and later slots
                // move up. Example: with slots 0 to 5 enabled and 6 to 11 off, Icone holds six
                // items and position 5 is slot 5; disabling slot 2 makes position 2 hold slot 3.
                Icone.Clear();
                for (int cont = 0; cont < datiUtente[idCurrPlant].icons.Length; cont++)
                {
                    if (datiUtente[idCurrPlant].icons[cont].Enabled == true)
                    {
                        // Copies the current values; later changes to datiUtente do not show in
                        // Icone until the next ReloadIcone.
                        Icone.Add(new Icona(datiUtente[idCurrPlant].icons[cont].Enabled,
                                            datiUtente[idCurrPlant].icons[cont].Title1,
                                            datiUtente[idCurrPlant].icons[cont].Title2,
                                            datiUtente[idCurrPlant].icons[cont].Image,
                                            datiUtente[idCurrPlant].icons[cont].Sms1,
                                            datiUtente[idCurrPlant].icons[cont].Sms2,
                                            datiUtente[idCurrPlant].icons[cont].Sms3));
                    }
                }
            }
        }

        // get sms text ( current plant )
        public static string GetSmsToSend(int IdxIcon)
        {
            // IdxIcon is a position in Icone (enabled icons only), not a slot index; the text
            // returned is the variant for the plant's controller type.
            switch (datiUtente[MainActivity.IdCurrPlant].tipocentrale)
            {
                case 1: return Icone[IdxIcon].Sms1;
                case 2: return Icone[IdxIcon].Sms2;
                case 3: return Icone[IdxIcon].Sms3;
                // A type outside 1 to 3 yields the same text as modelli[0].
                default: return "Non impostato";
            }
        }

        // get sms text ( current plant )
        public static string GetSmsText(int IdxIcon)
        {
            // Unlike GetSmsToSend, IdxIcon here is a slot index into icons (0 to 11), and type 0
            // gives an empty string.
            switch (datiUtente[MainActivity.IdCurrPlant].tipocentrale)
            {
                case 1: return datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms1;
                case 2: return datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms2;
                case 3: return datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms3;
                default: return "";
            }
        }

        // set sms text ( current plant )
        public static void SetSmsText(int IdxIcon, string Text)
        {
            // Writes into the variant the current type uses; for any other type the text is
            // dropped and nothing changes.
            switch (datiUtente[MainActivity.IdCurrPlant].tipocentrale)
            {
                case 1:
                    datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms1 = Text; break;
                case 2:
                    datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms2 = Text; break;
                case 3:
                    datiUtente[MainActivity.IdCurrPlant].icons[IdxIcon].Sms3 = Text; break;
            }
        }

        // get default sms text ( current plant )
        public static string GetDefaultSmsText(int IdxIcon)
        {
            // Returns the slot's default from s1, s2 or s3 according to the type; IconActivity's
            // reset button shows this value.
            switch (datiUtente[MainActivity.IdCurrPlant].tipocentrale)
            {
                case 1: return s1[IdxIcon];
                case 2: return s2[IdxIcon];
                case 3: return s3[IdxIcon];
                default: return "";
            }
        }

        // return number of enabled icon
        public static int EnabledIcons()
        {
            // Counts enabled slots of the current plant; after ReloadIcone for the same plant this
            // equals Icone.Count.
            int j = 0;
            for (int i = 0; i < datiUtente[MainActivity.IdCurrPlant].icons.Length; i++)
            {
                if (datiUtente[MainActivity.IdCurrPlant].icons[i].Enabled == true)
                {
                    j = j + 1;
                }
            }
            return j;
        }
    }
}
