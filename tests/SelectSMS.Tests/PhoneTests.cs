/*
 * Drives a simulated phone app through text commands and checks the screen text it answers with.
 * Each test builds a Phone on a fresh temporary data directory, then feeds it taps, picks, typing
 * and seeks through Run. Building a second Phone on the same directory plays a restart, so the
 * tests can check what was saved to disk. Modello2 is a shared command sequence that the tests use
 * to set up the app before the step they check.
 */
using System.IO;
using System.Linq;
using Xunit;

// The app keeps its state in statics, as on Android; one class runs its tests one at a time.
public class PhoneTests
{
    /// <summary>
    /// A new directory per test keeps saved settings from one test out of the others.
    /// </summary>
    static string NewData() => Directory.CreateTempSubdirectory().FullName;

    // Runs the commands and answers the last screen.
    static string Run(Phone phone, params string[] commands) => commands.Select(phone.Run).ToList().Last();

    /// <summary>
    /// Opens settings, picks entry 2 in spnModello and saves, leaving the app on the grid.
    /// </summary>
    static readonly string[] Modello2 = { "tap button_impostazioni", "pick spnModello 2", "tap button_salva" };

    [Fact]
    public void Start_ShowsTheSixDefaultIcons()
    {
        string screen = new Phone(NewData()).Screen();

        Assert.Contains("0  [dis_on] Disinserimento Totale", screen);
        Assert.Contains("5  [p2_on] Inserimento Parziale 2", screen);
        // Default slots are numbered 0 to 5, so a slot 6 line must not exist yet.
        Assert.DoesNotContain("6  [", screen);
    }

    [Fact]
    public void GridIcon_SendsItsCommand_OnlyWithModelNumberTextAndRightPassword()
    {
        Phone phone = new Phone(NewData());

        // Each check fixes the previous lack in turn: model, then SIM number, then SMS text.
        Assert.Contains("Toast: Modello centrale non impostato", phone.Run("pick gridview 2"));
        Run(phone, Modello2);
        Assert.Contains("Toast: Numero SIM non impostato", phone.Run("pick gridview 2"));
        // The first save leaves the slot editor and the second saves the settings screen, so slot
        // 6 is enabled with empty SMS text.
        Run(phone, "tap button_impostazioni", "type textNumeroSim 3331234567", "pick listIcone 6", "tap stcEnabled", "tap button_salva", "tap button_salva");
        Assert.Contains("Toast: Testo SMS vuoto", phone.Run("pick gridview 6"));
        Assert.Contains("SMS 3331234567: <AREA1=TOT>", phone.Run("pick gridview 2"));

        // With the password switched on, picking a grid icon waits for ok or cancel before
        // anything is sent.
        Run(phone, "tap button_impostazioni", "tap stcPassword", "type textPassword 1234", "tap button_salva", "pick gridview 2");
        string screen = phone.Run("ok 999");
        Assert.Contains("Toast: Password errata", screen);
        Assert.DoesNotContain("SMS 333", screen);
        Assert.DoesNotContain("SMS 333", Run(phone, "pick gridview 2", "cancel"));
        Assert.Contains("SMS 3331234567: <AREA1=TOT>", Run(phone, "pick gridview 2", "ok 1234"));
    }

    [Fact]
    public void ChoosingAnInstallation_ShowsItsIcons()
    {
        Phone phone = new Phone(NewData());

        // Slot 0 of installation 1 shows p1_on where installation 0 shows dis_on, so each
        // installation keeps its own icon set.
        string screen = Run(phone, "tap button_impostazioni", "pick spnImpianti 1", "tap stcAbilitato", "type textNomeImpianto Casa", "tap button_salva",
                                   "tap button_impostazioni", "pick listIcone 0", "tap stcEnabled", "tap button_salva", "back");
        Assert.Contains("1* Casa", screen);
        Assert.Contains("0  [p1_on] Inserimento Parziale 1", screen);
        Assert.Contains("0  [dis_on] Disinserimento Totale", phone.Run("pick spnImpianto 0"));
    }

    [Fact]
    public void Settings_SurviveARestart_WithTheModel1AreaRule()
    {
        string data = NewData();
        // This first Phone is dropped, so the second can only see these values if they were
        // written to the data directory.
        Run(new Phone(data), "tap button_impostazioni", "pick spnImpianti 1", "tap stcAbilitato", "type textNomeImpianto Casa", "pick spnModello 1",
                             "type textNumeroSim 3331234567", "type textNomeArea CASA", "tap stcPassword", "type textPassword 1234", "tap button_salva");

        Phone phone = new Phone(data);
        string screen = Run(phone, "tap button_impostazioni", "pick spnImpianti 1");
        Assert.Contains("stcAbilitato [x]", screen);
        Assert.Contains("textNomeImpianto \"Casa\"", screen);
        Assert.Contains("1* UNICA", screen);
        Assert.Contains("textNumeroSim \"3331234567\"", screen);
        Assert.Contains("textNomeArea \"CASA\"", screen);
        Assert.Contains("stcPassword [x]", screen);
        Assert.Contains("textPassword \"1234\"", screen);
        // With model 1, slot 2's SMS holds the typed area name where model 2 gives AREA1.
        Assert.Contains("textSms \"<CASA=TOT>\"", phone.Run("pick listIcone 2"));
    }

    [Fact]
    public void IconSlot_EditedAndSaved_ShowsInTheGridAndSurvivesARestart()
    {
        string data = NewData();
        Phone phone = new Phone(data);
        Run(phone, Modello2);
        Run(phone, "tap button_impostazioni", "pick listIcone 6", "tap stcEnabled");
        string screen = phone.Run("seek skbImage 12");
        // Seek position 12 reads as 13, as position 2 reads as 3 below.
        Assert.Contains("nIcon 13 / 19", screen);
        Assert.Contains("imvIcon [list_on]", screen);

        // leaving the app and coming back keeps the unsaved edits
        screen = Run(phone, "type textTitle1 Luci", "type textTitle2 Garage", "type textSms <OUT1=ON>", "home", "tap button_salva");
        Assert.Contains("6  7 Luci Garage", screen);
        Assert.Contains("6  [list_on] Luci Garage", phone.Run("back"));

        phone = new Phone(data);
        Assert.Contains("6  [list_on] Luci Garage", phone.Screen());
        Assert.Contains("textSms \"<OUT1=ON>\"", Run(phone, "tap button_impostazioni", "pick listIcone 6"));
    }

    [Fact]
    public void IconSlot_Ripristina_ShowsTheSlotDefaultsForTheModel()
    {
        Phone phone = new Phone(NewData());
        Run(phone, Modello2);

        // Each edit here moves slot 2 away from its defaults, including clearing stcEnabled, so
        // the reset has something to restore.
        string screen = Run(phone, "tap button_impostazioni", "pick listIcone 2", "seek skbImage 9", "tap stcEnabled", "type textTitle1 X", "type textSms Y", "tap button_reset");
        Assert.Contains("imvIcon [ontot_on]", screen);
        Assert.Contains("nIcon 3 / 19", screen);
        Assert.Contains("skbImage 2 of", screen);
        Assert.Contains("stcEnabled [x]", screen);
        Assert.Contains("textTitle1 \"Inserimento\"", screen);
        Assert.Contains("textSms \"<AREA1=TOT>\"", screen);
    }

    [Fact]
    public void RipristinaTutto_BringsEveryInstallationBackToItsDefaults()
    {
        string data = NewData();
        Phone phone = new Phone(data);
        Run(phone, "tap button_impostazioni", "type textNumeroSim 333", "pick spnImpianti 1", "tap stcAbilitato", "type textNomeImpianto Casa", "pick spnModello 3", "tap button_salva",
                   "tap button_impostazioni", "pick listIcone 0", "tap stcEnabled", "tap button_salva");

        // The reset leaves installation 1 selected, so its default name and its unset model show
        // on the same screen.
        string screen = phone.Run("tap button_reset");
        Assert.Contains("1* Impianto 2", screen);
        Assert.Contains("stcAbilitato [ ]", screen);
        Assert.Contains("0* Non impostato", screen);
        screen = phone.Run("back");
        Assert.Contains("0* Impianto 1", screen);
        Assert.DoesNotContain("Casa", screen);
        Assert.Contains("0  [dis_on] Disinserimento Totale", screen);

        // A fresh Phone shows the reset reached disk: installation 0 no longer holds the SIM
        // number 333.
        screen = Run(new Phone(data), "tap button_impostazioni", "pick spnImpianti 0");
        Assert.Contains("textNumeroSim \"\"", screen);
    }
}
