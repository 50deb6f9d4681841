using System.IO;
using Xunit;

// The app keeps its state in statics, as on Android; one class runs its tests one at a time.
public class PhoneTests
{
    static Phone NewPhone(string data = null) => new Phone(data ?? Directory.CreateTempSubdirectory().FullName);

    [Fact]
    public void Start_ShowsTheSixDefaultIcons()
    {
        string screen = NewPhone().Screen();

        Assert.Contains("0  [dis_on] Disinserimento Totale", screen);
        Assert.Contains("5  [p2_on] Inserimento Parziale 2", screen);
        Assert.DoesNotContain("6  ", screen);
    }
}
